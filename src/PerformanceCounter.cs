using UnityEngine;

/// <summary>
/// On-screen frame rate and memory readout, refreshed once per second.
/// </summary>
public class PerformanceCounter : MonoBehaviour {
	
	/// <summary>
	/// An optional memory probe reporting megabytes; while it is unset, the last reading (0 at
	/// start) is shown.
	/// </summary>
	public delegate int GetMemoryUsage();
	public static GetMemoryUsage GetMemoryUsageFunc;
	
	private GUIStyle m_FpsStyle;
	private GUIStyle m_MemoryStyle;
	private int m_Fps;
	
	// these are our references for calculating the FPS
	private int m_CurrentFps;
	private System.DateTime m_LastFpsTime;
	private int m_MemoryUsage;

	// Use this for initialization
	void Start () {
		m_Fps = 0;
		m_CurrentFps = 0;
		m_LastFpsTime = System.DateTime.Now;
	
		// alignment is set to the middle right
		m_FpsStyle = new GUIStyle();
		m_FpsStyle.alignment = TextAnchor.MiddleRight;
		m_FpsStyle.fontSize = 48;
		
		m_MemoryStyle = new GUIStyle();
		m_MemoryStyle.alignment = TextAnchor.MiddleLeft;
		m_MemoryStyle.fontSize = 48;
	}
	
	// Update is called once per frame
	void Update () {
		m_CurrentFps ++;
		
		// calculate the fps every second
		if(System.DateTime.Now - m_LastFpsTime >= System.TimeSpan.FromSeconds(1.0))
		{
			m_Fps = m_CurrentFps;
			m_CurrentFps = 0;
			// set the last time to the newly calculated fps time
			m_LastFpsTime = System.DateTime.Now;
			
			if(m_Fps < 30)
            {
                m_FpsStyle.normal.textColor = Color.red;
            }
            else if(m_Fps > 60)
            {
                m_FpsStyle.normal.textColor = Color.green;
            }
            else
            {
                //interpolate
                m_FpsStyle.normal.textColor = Color.Lerp(Color.red, Color.green, (m_Fps - 30) / 30.0f);
            }
			
			
			// update memory usage
			if(GetMemoryUsageFunc != null)
			{
				m_MemoryUsage = GetMemoryUsageFunc();
			}
			if(m_MemoryUsage < 100)
            {
                m_MemoryStyle.normal.textColor = Color.green;
            }
            else if(m_MemoryUsage > 180)
            {
                m_MemoryStyle.normal.textColor = Color.red;
            }
            else
            {
                //interpolate
                m_MemoryStyle.normal.textColor = Color.Lerp(Color.green, Color.red, (m_MemoryUsage - 100) / 80.0f);
            }
		}
		    
	}
	
	void OnGUI() 
	{
		// show the fps on the right edge of the screen
		GUI.Label( new Rect(0,0,Screen.width, Screen.height), m_Fps.ToString(), m_FpsStyle);
		
		// memory usage is shown on the left edge of the screen
		GUI.Label( new Rect(0,0,Screen.width, Screen.height), m_MemoryUsage.ToString() + " MB", m_MemoryStyle);

	}	
}
