/*
 * Scrolls background sprites at different rates relative to this object's movement and wraps them
 * so they appear endless. Start records each sprite's offset from its parent and adds two child
 * copies, one a sprite width to the right and one a sprite width to the left. Each Update shifts
 * each sprite by the object's x movement times its weight and by the full y movement. When a
 * sprite has drifted more than one width from its start offset, it jumps one width back.
 */
using UnityEngine;

[System.Serializable]
public class Background {
	public SpriteRenderer spriteRenderer;
	public float weight;
	[HideInInspector]
	public Vector3 startPos;

	public float width {
		get { return spriteRenderer.bounds.size.x; }
	}

	public Transform transform {
		get { return spriteRenderer.transform; }
	}

}

public class Parallax : MonoBehaviour {
	public Background [] bgs;
	Vector3 lastPos;
	// Use this for initialization
	void Start () {
		lastPos = transform.position;
		foreach (Background item in bgs) {
			item.startPos = item.transform.parent.position - item.transform.position;
			var dumSprite = new GameObject[2];
			for (int i = 0; i < dumSprite.Length; i++) {
				dumSprite[i] = new GameObject();
				dumSprite[i].transform.SetParent(item.spriteRenderer.transform);
				dumSprite[i].transform.localScale = Vector3.one;
				var temp = dumSprite[i].AddComponent<SpriteRenderer>();
				temp.sprite = item.spriteRenderer.sprite;
				temp.sortingOrder = item.spriteRenderer.sortingOrder;
				temp.sortingLayerID = item.spriteRenderer.sortingLayerID;
			}
			dumSprite[0].transform.position = new Vector3(item.transform.position.x + item.spriteRenderer.bounds.size.x, 
				item.transform.position.y, item.transform.position.z);
			dumSprite[1].transform.position = new Vector3(item.transform.position.x - item.spriteRenderer.bounds.size.x, 
				item.transform.position.y, item.transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		var deltaPos = lastPos - transform.position;
		foreach (Background item in bgs) {
			item.transform.position = new Vector3(item.transform.position.x + deltaPos.x * item.weight, 
				item.transform.position.y + deltaPos.y, item.transform.position.z);
			if (Mathf.Abs(item.startPos.x - (item.transform.parent.position.x 
						- item.transform.position.x)) > item.width) {
				item.transform.position = new Vector3(item.transform.position.x 
					+ item.width * -Mathf.Sign(item.startPos.x - (item.transform.parent.position.x 
					- item.transform.position.x)), item.transform.position.y,
					item.transform.position.z);
			}
		}
		lastPos = transform.position;
	}
}
