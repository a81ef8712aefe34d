/*
 * Measures frames per second in real time by counting frames until at least a second has passed
 * and then dividing, and draws the last value in red near the top of the screen; it also sets the
 * target frame rate to 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class FpsShow : MonoBehaviour 
{
    private float m_LastUpdateShowTime = 0f; //上一次更新帧率的时间;

    private float m_UpdateShowDeltaTime = 1f; //更新帧率的时间间隔;

    private int m_FrameUpdate = 0;//帧数;

    private int m_FPS = 0;//帧率
    void Awake()
    {
        Application.targetFrameRate = 30;
    }

    // Use this for initialization
    void Start()
    {
        m_LastUpdateShowTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update () 
    {
        // Paused frames are not counted.
        if (Time.timeScale == 0)
        {
            return;
        }

        m_FrameUpdate++;
        if (Time.realtimeSinceStartup - m_LastUpdateShowTime >= m_UpdateShowDeltaTime)
        {
            // For example, 31 frames over 1.03 seconds gives 30.09, truncated to 30.
            m_FPS = (int)(m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime));
            m_FrameUpdate = 0;
            m_LastUpdateShowTime = Time.realtimeSinceStartup;
        }
    }

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();           
        style.normal.background = null;                   
        //设置背景填充
        style.normal.textColor = new Color(1, 0f, 0f);   
        //设置字体颜色            
        style.fontSize = 24;  
        //修整字体大小
        GUI.Label(new Rect(Screen.width / 2 - 260, 0, 100, 100), "FPS: " + m_FPS, style);
    }
}
