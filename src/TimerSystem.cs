/*
 * Runs a list of millisecond timers from a MonoBehaviour; Inst stays null until Awake has run. A
 * Timer measures elapsed UTC time through DateHandle from its creation or last Reset. It fires
 * callback once lifeTime ms have passed and, until then, fires intervalCallback with the ms since
 * its last report. A timer bound to a GameObject finishes silently once that object is destroyed.
 * Each frame UpdateTimer walks the list from the end, clearing and removing finished timers and
 * ticking the rest.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Interface;


public class TimerSystem : MonoBehaviour
{
	public class Timer : Interface.IClear,Interface.IComplete,Interface.IUpdate
    {
        /// <summary>
        /// UTC tick count when the timer started; every elapsed-time read subtracts it.
        /// </summary>
        private long uOffset;
        /// <summary>
        /// Elapsed ms at the last interval report.
        /// </summary>
        private int preSec;
		private int offset;
        private bool hasGameObject;

        public int lifeTime, interval = 1000;
        public GameObject go;
        public Callback<int> intervalCallback;
        public Callback callback;
		
		public Timer ()
		{
			uOffset = DateTime.UtcNow.Ticks;
			
			// Elapsed time is read right after uOffset is taken, so preSec and offset start at
			// about 0.
			preSec = ( int )DateHandle.GetTimeStampMs (uOffset);

			offset = preSec;
        }

        public Timer (GameObject go)
        {
            this.go = go;
			hasGameObject = true;
			uOffset = DateTime.UtcNow.Ticks;
			
			preSec = ( int )DateHandle.GetTimeStampMs (uOffset);

			offset = preSec;
        }

		public bool isComplete { get; set; }

		public bool canCallbak {
			get {
				// Unity's == makes a destroyed GameObject compare equal to null, so a bound timer
				// stops being callable once its object is destroyed.
				return hasGameObject ? go != null : true;
			}
		}

		public int surplusTime
        {
			get {
				// Remaining ms counted from the last interval report. With lifeTime 5000, offset 0
				// and preSec 2100 it gives 2900. Without an intervalCallback, preSec never
				// advances.
				return lifeTime - preSec + offset;
			}
		}

		public void Reset ()
        {
			isComplete = false;

			uOffset = DateTime.UtcNow.Ticks;
			
			preSec = ( int )DateHandle.GetTimeStampMs (uOffset);

			offset = preSec;
        }

		public void Reset (GameObject go)
		{
			this.go = go;
			hasGameObject = true;
			Reset();
        }

		public void OnUpdate()
		{
			if (!canCallbak) {
				OnComplete();
				return;
			}
			int temp = ( int )DateHandle.GetTimeStampMs(uOffset);
			// With lifeTime 3000, the callback runs on the first frame that reaches 3000 ms
			// elapsed. OnComplete then drops the delegates so it cannot run again.
			if(temp>=lifeTime)
			{
				if(canCallbak&&callback!=null) callback();				
				OnComplete();
            }else{
				Interval(temp);
			}
		}

		protected void Interval(int data)
        {
			if (intervalCallback != null) {
				int temp = data - preSec; 
                // The test is strictly greater. With interval 1000 and frames 400 ms apart,
                // reports come at 1200 and 2400 ms, each passing 1200.
                if (temp > interval) 
                {
					intervalCallback (temp);
					preSec = data;
                }
            }
        }

		public void Clear()
        {
            go = null;
            intervalCallback = null;
            callback = null;
        }

		private void OnComplete()
		{
			isComplete = true;
			// Dropping the references releases the GameObject and the delegates even before the
			// list removes the timer.
			Clear ();
		}

		public override string ToString()
		{
			return string.Format ("[Timer: offset={0}, lifeTime={1}, interval={2}, go={3}]",offset,lifeTime,interval,go  );
		}
    }

    private static TimerSystem mInst;
    private List<Timer> list = new List<Timer>();
    public static TimerSystem Inst {
        get {
            return TimerSystem.mInst;
        }
    }

    public Timer AddTimer(Timer timer)
    {
        // A null timer is not added. Adding the same timer twice makes it tick twice per frame.
        if (timer != null) list.Add(timer);
        return timer;
    }

    public Timer AddTimer(int lifeTime, Callback callback)
    {
        Timer timer = new Timer();
        timer.lifeTime = lifeTime;
        timer.callback = callback;
		
		
        list.Add(timer);
        return timer;
    }

	public Timer AddTimer(GameObject go,int lifeTime, Callback callback)
	{
		Timer timer = new Timer(go);
		timer.lifeTime = lifeTime;
		timer.callback = callback;

		
		list.Add(timer);
		return timer;
	}

    public Timer AddTimer(int lifeTime, Callback callback,Callback<int> interval)
    {
        Timer timer = new Timer();
        timer.lifeTime = lifeTime;
        timer.intervalCallback = interval;
        timer.callback = callback;
	
        list.Add(timer);
        return timer;
    }

    public bool Remove(Timer timer)
    {
        // List.Remove takes out only the first occurrence.
        if (list.Contains(timer)) {
            list.Remove(timer);
            return true;
        }
        return false;
    }

    private void Awake()
    {
        TimerSystem.mInst = this;
    }
	
	void Update ()
	{	
		UpdateTimer ();
	}
	
	void UpdateTimer ()
	{
		// Walking from the end keeps RemoveAt from shifting entries not yet visited. A timer that
		// completes during OnUpdate is removed on the next frame.
		for (int i = list.Count-1; i >= 0; i--) {
			if(list[i].isComplete){
				list[i].Clear();
				list.RemoveAt(i);
				continue;
			}
			list [i].OnUpdate ();
		}
	}

}
