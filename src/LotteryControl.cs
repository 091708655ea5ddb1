/*
 * Runs a lottery wheel by lighting one object of Selects at a time. StartTurn computes how many
 * steps to advance and starts a coroutine that steps the highlight at a pace tied to server time.
 * When the coroutine ends, it snaps to the target, blinks that slot through the task queue, then
 * clears Spinning and passes the index to the end callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LotteryControl : MonoBehaviour
{
    public GameObject[] Selects;
    public bool Spinning;
    public AnimationCurve AnimationCurve;
    private int _index;
    private int _currentIndex;
    private int _totalCount;
    private Action<int> _endAction;
    
    /// <summary>
    /// Only the Selects entry at position 0 is shown, because _currentIndex starts at 0. A
    /// totalCount of 0 makes the modulo throw DivideByZeroException.
    /// </summary>
    public void Init(int totalCount, Action<int> endAction = null)
    {
        _endAction = endAction;
        _totalCount = totalCount;
        _currentIndex = 0;
        for (int i = 0; i < Selects.Length; i++)
        {
            com.bribevex.SDK.GameObjectHelper.SetActiveSilent(Selects[i] , _currentIndex % _totalCount == i);
        }
    }
    public void StartTurn(int randomTime, int index)
    {
        if (Spinning)
        {
            return;
        }
        _index = index;
        // The step target is randomTime full laps, plus one extra lap when the target differs from
        // the current slot, plus the offset between them. For example, with 8 slots, current 3,
        // target 5 and randomTime 2: 8 + 16 + 5 - 3 = 26. With current equal to target, it is
        // exactly 16.
        int maxIndex = _currentIndex == index ? 0 : _totalCount;
        maxIndex += _totalCount * randomTime;
        maxIndex = maxIndex + index - _currentIndex;
        StartCoroutine(SpinTheWheel(randomTime, maxIndex));
    }
    IEnumerator SpinTheWheel(float randomTime ,int maxIndex)
    {
        Spinning = true;
        float timer = 0.0f;
        long originTime = com.bribevex.ManagerMediator.SystemTimeManager.ServerTime;
        while (timer < randomTime)
        {
            if (_currentIndex <= maxIndex)
            {
                // A step happens only when the server time since the last step exceeds timer.
                // Timer grows with _currentIndex, so the wait between steps lengthens as the wheel
                // goes on.
                if (com.bribevex.ManagerMediator.SystemTimeManager.ServerTime - originTime > timer)
                {
                    for (int i = 0; i < Selects.Length; i++)
                    {
                        com.bribevex.SDK.GameObjectHelper.SetActiveSilent(Selects[i] , _currentIndex % _totalCount == i);
                    }
                    _currentIndex++;
                    originTime = com.bribevex.ManagerMediator.SystemTimeManager.ServerTime;
                }
            }
            // The loop ends once _currentIndex reaches maxIndex, because timer then equals
            // randomTime.
            timer = (randomTime / maxIndex) * _currentIndex;
            yield return null;
        }
        // Snapping to the target fixes the final slot to the chosen index, whatever slot the
        // stepping stopped on.
        _currentIndex = _index; 
        for (int j = 0; j < Selects.Length; j++)
        {
            com.bribevex.SDK.GameObjectHelper.SetActiveSilent(Selects[j] , _currentIndex % _totalCount == j);
        }
        SetSelectActive();
    }

    /// <summary>
    /// Toggles the chosen slot every 0.2 seconds. Starting from true, six toggles leave it visible.
    /// Stopping the group first keeps an earlier blink loop from running alongside this one.
    /// </summary>
    void SetSelectActive()
    {
        int index = 0;
        bool active = true;
        com.bribevex.ManagerMediator.TaskQueueManager.StopGroup("SelectActive");
        com.bribevex.ManagerMediator.TaskQueueManager.LoopAction(()=>
        {
            index++;
            active = !active;
            com.bribevex.SDK.GameObjectHelper.SetActiveSilent(Selects[_index], active);
            if (index == 6)
            {
                Spinning = false;
                com.bribevex.ManagerMediator.TaskQueueManager.StopGroup("SelectActive");
                _endAction?.Invoke(_index);
            }
        } ,()=> { return 0.2f; }, false, "SelectActive" , 6);
    }
}
