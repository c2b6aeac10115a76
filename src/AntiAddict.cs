/*
 * Counts play time per child, one second at a time, and shows an anti-addiction window once the
 * parent's limit is reached. Begin starts a chain of one-second coroutines, and each tick
 * schedules the next. Pause and Begin share the mIsPause and mIsInCountDown flags to hold and
 * resume that chain. Reaching the limit resets that child's total, ends the chain and spawns the
 * UIAntiAddict prefab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 防沉迷計時累計
public class AntiAddict : CasualLib.Singleton<AntiAddict>
{    
    /// <summary>
    /// Seconds counted so far, keyed by child id. A child's total survives pauses but is set back
    /// to zero when its limit fires.
    /// </summary>
    private Dictionary<string, int> mSumTime = new Dictionary<string, int>() ;    
    private bool mIsInCountDown = false;
    private bool mIsPause = false;

    public static void Begin()
    {
        // A paused chain keeps ticking, so resuming only clears the flag; starting a second chain
        // here would count each second twice.
        if (instance.mIsPause)
        {
            instance.mIsPause = false;
            return;
        }

        if (instance.mIsInCountDown)
        {
            return;
        }
        instance.CountDown();
    }

    public static void Pause()
    {
        if (instance != null && instance.mIsInCountDown)
        {
            instance.mIsPause = true;
        }                
    }

    IEnumerator WaitOneSecond()
    {
        yield return new WaitForSeconds(1.0f);
        AfterOneSecond();
    }

    void AfterOneSecond()
    {
        // 若暫停, 則繼續等待而後不計時
        if (mIsPause)
        {             
            // Keeps the chain alive while paused without adding time, so Begin can resume it just
            // by clearing the flag.
            StartCoroutine(WaitOneSecond());
            return;
        }

        var id = PlayerPropertiy.ChildId;        
        if (mSumTime.ContainsKey(id))
        {
            mSumTime[id] += 1;            
        }
        else
        {
            mSumTime[id] = 1;
        }

        // Each tick is one second, so the limit is in minutes: a limit of 30 gives 1800 ticks.
        var limitTime = System.Convert.ToInt32(ParentSetting.LimitTime()) * 60;
        if (mSumTime[id] >= limitTime)
        {
            mSumTime[id] = 0;
            // No new tick is scheduled here, so counting stops until UIAntiAddict calls Begin
            // again.
            ShowUIAntiAddict();
        }
        else
        {
            StartCoroutine(WaitOneSecond());
        }
    }

    private void CountDown()
    {
        mIsInCountDown = true;
        StartCoroutine(WaitOneSecond());
    }

    private void ShowUIAntiAddict()
    {
        // Cleared so the next Begin starts a fresh chain instead of returning early.
        mIsInCountDown = false;
        Instantiate(Resources.Load("AssetBundle/Prefab/UIAntiAddict"));
    }
}
