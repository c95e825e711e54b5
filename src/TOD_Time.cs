/*
 * Advances the TOD_Sky cycle on the same object each frame, so that a full game day takes
 * DayLengthInMinutes of real time. The moon phase drifts through its range, and the date rolls
 * over into the next day, month and year.
 */
using System;
using UnityEngine;

public class TOD_Time : MonoBehaviour
{
    TOD_Sky sky;
    public float DayLengthInMinutes = 30f;
    public bool ProgressDate = true;
    public bool ProgressMoonPhase = true;

    protected void Start()
    {
        sky = GetComponent<TOD_Sky>();
    }

    protected void Update()
    {
        float totalDayTime = DayLengthInMinutes * 60f;
        // These are real seconds per game hour: the default of 30 minutes gives 1800 s per day and
        // 75 s per hour.
        float cycleTime = totalDayTime / 24f;

        float timeDelta = Time.deltaTime / cycleTime;
        // The moon phase spans -1 to 1, a width of 2, so it covers that range once every 30 game
        // days.
        float moonPhaseDelta = Time.deltaTime / (30f * totalDayTime) * 2f;

        sky.Cycle.Hour += timeDelta;

        if (ProgressMoonPhase)
        {
            sky.Cycle.MoonPhase += moonPhaseDelta;

            if (sky.Cycle.MoonPhase < -1f)
            {
                sky.Cycle.MoonPhase += 2f;
            }
            else if (sky.Cycle.MoonPhase > 1f)
            {
                sky.Cycle.MoonPhase -= 2f;
            }
        }

        if (sky.Cycle.Hour >= 24f)
        {
            sky.Cycle.Hour = 0f; sky.Cycle.Day++;

            if (ProgressDate)
            {
                int daysInMonth = DateTime.DaysInMonth(sky.Cycle.Year, sky.Cycle.Month);

                if (sky.Cycle.Day > daysInMonth)
                {
                    sky.Cycle.Day = 1;

                    if (++sky.Cycle.Month > 12)
                    {
                        sky.Cycle.Month = 1;
                        sky.Cycle.Year++;
                    }
                }
            }
        }
    }
}
