// A plain stand-in for the day-and-night sky asset's sky dome: only the date and time the scripts use.
using UnityEngine;

public class TOD_Sky : MonoBehaviour
{
	public TOD_CycleParameters Cycle = new TOD_CycleParameters();
}

public class TOD_CycleParameters
{
	public float Hour, MoonPhase;
	public int Day = 1, Month = 1, Year = 2000;
}
