// Stand-in for 2D Toolkit (tk2d): buttons that the host clicks, and sprites, animators and text meshes
// that keep the sprite name, clip or text they show, for the host's `show`.
using System.Collections.Generic;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour {
	public event System.Action OnClick;

	public void Click () {
		if(OnClick != null) OnClick();
	}
}

public class tk2dBaseSprite : MonoBehaviour {
	static List<string> names = new List<string>();
	public string spriteName;
	public Color color;

	public int spriteId { get { return names.IndexOf(spriteName); } set { spriteName = names[value]; } }

	public int GetSpriteIdByName (string name) {
		if(!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}

	public void SetSprite (string name) => spriteName = name;
}

public class tk2dSprite : tk2dBaseSprite {}

public class tk2dSlicedSprite : tk2dBaseSprite {}

public class tk2dSpriteAnimator : MonoBehaviour {
	public string clip;

	public void Play (string name) {
		if(clip != name) Debug.Log(gameObject.name + " animates " + name);
		clip = name;
	}

	void OnDisable () => clip = null;
}

public class tk2dTextMesh : MonoBehaviour { public string text; }
