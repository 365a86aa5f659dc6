/*
 * Animates a grid texture (a sprite sheet) by shifting the main texture offset of one material on
 * this object's Renderer. Start builds the frame rectangles and picks the material, then plays the
 * first clip if m_playOnAwake is set. Play checks the clip's frame range, stops any running frame
 * chain and starts OnUpdate. OnUpdate starts a fresh copy of itself after each frame interval, so
 * the frames advance until the clip's end frame, where the clip either stops or wraps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationSpriteSheet : MonoBehaviour {

	[HideInInspector]
    public SpriteClip m_currentClip;
	/// <summary>
	/// Matched as a substring of each material name; if several materials match, the last one in
	/// the Renderer's list is animated.
	/// </summary>
	public string m_materialName="lian";
	/// <summary>
	/// Number of columns in the sheet; uvY is the number of rows.
	/// </summary>
	public int uvX = 4;
	public int uvY = 2;
	public float fps = 24;
	public bool m_playOnAwake=true;
	Material materialEye;
	public List<SpriteClip> m_clips = new List<SpriteClip>();
	List<Rect> m_rects = new List<Rect>();
	int m_index;

	// Use this for initialization
	void Start () {
		//基础uv
		m_rects = GetRects(uvX,uvY);
		var mts = gameObject.GetComponent<Renderer>().materials;
		foreach (var mt in mts )
		{
			if (mt.name.IndexOf(m_materialName) != -1)
			{
                materialEye = mt;
			}
		}
		if (m_playOnAwake == true&&m_clips.Count>0) {
			Play(m_clips[0]);
		}
	}

    /// <summary>
    /// 改变uv
    /// </summary>
    /// <param name="index"></param>
	void SetOffset(int index) {
        materialEye.mainTextureOffset = new Vector2(m_rects[index].x, m_rects[index].y);
	}

	/// <summary>
	/// Frames are numbered column by column, index = i * vcount + j. For a 4x2 sheet the size is
	/// 0.25 by 0.5: index 0 is (0, 0.5), the top-left cell, and index 3 is (0.25, 0).
	/// </summary>
	List<Rect> GetRects(int ucount, int vcount) {
		List<Rect> rects = new List<Rect>();
		float sizeU = 1.0f / ucount;
		float sizeV = 1.0f / vcount;
		for (int i = 0; i < ucount; i++)
		{
			for (int j = 0; j < vcount; j++)
			{
				// UV y grows upward, so rows are counted down from the top edge.
				var rect = new Rect(i * sizeU, 1.0f - sizeV - j * sizeV, sizeU, sizeV);
				rects.Add(rect);
			}
		}
		return rects;
    }

    /// <summary>
    /// At 24 fps each step waits 1/24 s, about 0.042 s, shows the frame at m_index and then moves
    /// the index on.
    /// </summary>
    IEnumerator OnUpdate()
    {
        yield return new WaitForSeconds(1 / fps);
        SetOffset(m_index);
        m_index++;
        // A clip set to once stays at its end frame with no new coroutine. A looping clip wraps to
        // its start frame. Any other loop value also ends the chain.
        if (m_index > m_currentClip.m_endFrame)
        {
            if(m_currentClip.m_clipLoop == ClipLoop.once)
            {
                m_index = m_currentClip.m_endFrame;
            }
            if (m_currentClip.m_clipLoop == ClipLoop.loop)
            {
                m_index = m_currentClip.m_startFrame;
                StartCoroutine(OnUpdate());
            }
        }
        else
        {
            StartCoroutine(OnUpdate());
        }
    }

    /// <summary>
    /// Uses the first clip with this name; an unknown name does nothing.
    /// </summary>
    public void Play(string name)
    {
        SpriteClip clip = null;
        for (int i = 0; i < m_clips.Count; i++)
        {
            if (m_clips[i].m_clipName == name)
            {
                clip = m_clips[i];
                break;
            }
        }
        if (clip!=null)
        {
            Play(clip);
        }
    }

    public void Play(SpriteClip clip)
    {
        // Both frames must index into m_rects, so a 4x2 sheet accepts frames 0 to 7.
        if (clip.m_startFrame < 0 || clip.m_startFrame > m_rects.Count - 1 || clip.m_endFrame < 0 || clip.m_endFrame > m_rects.Count-1)
        {
            Debug.Log("clip 信息有误:" + clip.m_clipName);
            return;
        }
        // Stops the previous OnUpdate chain so that two chains never advance the same m_index.
        StopAllCoroutines();
        m_currentClip = clip;
        m_index = m_currentClip.m_startFrame;
        SetOffset(m_index);
        StartCoroutine(OnUpdate());
    }

    /// <summary>
    /// 指定clip动画是否是正在播放
    /// </summary>
    /// <param name="clipName"></param>
    /// <returns></returns>
    public bool IsPlaying(string clipName)
    {
        // Stays true after a once clip has finished, because m_currentClip is only replaced by the
        // next Play.
        bool isPlaying = false;
        if (m_currentClip != null && m_currentClip.m_clipName == clipName)
        {
            isPlaying = true;
        }
        return isPlaying;
    }

}

[System.Serializable]
public class SpriteClip
{
    public ClipLoop m_clipLoop;
    public string m_clipName = string.Empty;
    public int m_startFrame = 1;
    public int m_endFrame = 2;
}
