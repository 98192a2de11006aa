/*
 * Holds the replay speed, 1 or 2, and keeps it in PlayerPrefs under one key so the choice survives
 * restarts. CalculateTime divides base durations by it.
 */
using UnityEngine;

public class BattlePlaybackSpeed
{
    private const float normalSpeed = 1f;

    private const float doubleSpeed = 2f;

    public float Speed { get; private set; }

    public bool IsDoubleSpeed
    {
        // Compares in hundredths to absorb float error, so a stored 1.996 rounds to 200 and counts
        // as double speed.
        get { return Mathf.RoundToInt(Speed * 100) == Mathf.RoundToInt(doubleSpeed * 100); }
    }

    public BattlePlaybackSpeed()
    {
        Load();
    }

    public float CalculateTime(float baseTime)
    {
        return baseTime / Speed;
    }

    public void SetDoubleSpeed(bool isDoubleSpeed)
    {
        Speed = isDoubleSpeed ? doubleSpeed : normalSpeed;
        Save();
    }

    private void Load()
    {
        if (!PlayerPrefs.HasKey("BattleReportSpeed"))
        {
            // With no saved value, the normal speed is set and also written out.
            SetDoubleSpeed(false);
            return;
        }
        Speed = PlayerPrefs.GetFloat("BattleReportSpeed");
    }

    private void Save()
    {
        PlayerPrefs.SetFloat("BattleReportSpeed", Speed);
        PlayerPrefs.Save();
    }
}
