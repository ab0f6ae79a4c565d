using UnityEngine;
using DG.Tweening;

/// <summary>
/// 惊吓，开心，发呆
/// </summary>

public class PlayEmotion : MonoBehaviour {
	private Transform Emotion_base;
	private Transform Emotion;
	private Vector3 EmotionOrigin;
	// Use this for initialization
	void Awake () {
		// Find only searches direct children by name. A missing child leaves the field null, and
		// the setters below then throw.
		Emotion_base = gameObject.transform.Find("emotion_base");
		Emotion = gameObject.transform.Find("emotion");
		if (Emotion != null) EmotionOrigin = Emotion.localPosition;
	}

	public void SetBase(Texture2D texture,float y)
	{
		Vector3 vector3 = Emotion_base.transform.localPosition;
		Emotion_base.transform.localPosition = new Vector3(vector3.x,y,vector3.z);
		// Each call builds a new sprite from the whole texture with its pivot at the centre.
		Emotion_base.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0,0,texture.width, texture.height), new Vector2(0.5f, 0.5f));
	}

	public void SetEmotion(Texture2D texture,Vector2 offset,float y)
	{
		Vector3 vector3 = gameObject.transform.localPosition;
		// This moves the whole object's y, while SetBase moves only the base child.
		gameObject.transform.localPosition = new Vector3(vector3.x,y,vector3.z);
		Vector3 localPosition = EmotionOrigin;
		Emotion.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0,0,texture.width, texture.height), new Vector2(0.5f, 0.5f));
		// The offset is added to the starting position, so calls do not add up, e.g. (0,5) twice
		// leaves the emotion up 5.
		Emotion.localPosition = new Vector3(localPosition.x+offset.x,localPosition.y+offset.y,localPosition.z);
		gameObject.SetActive(true);
	}
}
