/*
 * A one-second countdown built on Unity's Invoke: StartTimer sets a target time and UpdateTimer
 * reports the remaining seconds through OnCountdownTimerEvent. Pausing stores the remaining
 * seconds, and resuming restarts the timer from that value.
 */
using UnityEngine;

public class CountdownTimer : MonoBehaviour
{
  int TargetTime;
  public int CurrentTime;
	int PauseTime;
	
	public delegate void CountdownTimerHandler(int t);
	public event CountdownTimerHandler OnCountdownTimerEvent;
	
  public CountdownTimer()
  {
  }
	
	void Start()
	{		
	}
	public void SetEndTime()
	{		
		CurrentTime = 0;
		PauseTimer (true);
		if (OnCountdownTimerEvent != null)
	  	OnCountdownTimerEvent(CurrentTime); // event	
	}
	
	public void PauseTimer(bool on)
	{
		if (on) {
			PauseTime = CurrentTime;					
			CancelInvoke();				
		}
		else {
			StartTimer(PauseTime);				
		}
	}
  
  public void StartTimer(int second = 60)
  {
    TargetTime = (int)Time.time + second;
    CurrentTime = TargetTime - (int)Time.time;		
		PauseTime = CurrentTime;
		
    CancelInvoke();
    InvokeRepeating("UpdateTimer", 0.0f, 1f);
  }
  
  public void UpdateTimer()
  {
    CurrentTime = TargetTime - (int)Time.time;      
    // Ticks go on three seconds past zero: StartTimer(60) at time 10 reports 60 down to -3 at time
    // 73, then stops.
    if (CurrentTime <= -3){
      CancelInvoke();
    }			
		if (OnCountdownTimerEvent != null) 
		  OnCountdownTimerEvent(CurrentTime); // event			
  }
}
