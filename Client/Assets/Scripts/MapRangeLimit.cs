/*
 * Keeps the map's local position within limits derived from its scaled collider box and the
 * visible screen area. Start converts the screen size into UIRoot units, reads the BoxCollider
 * size and copies both into TBDragToMove's static fields. Update recomputes the limits from the
 * current localScale every frame and clamps the position.
 */
using UnityEngine;


public class MapRangeLimit : MonoBehaviour {

	//设备上可以点击的区域宽高。
	int height;
	int width;
	//去掉了nguiui的区域后的地图偏移量的地图的数值
	float x_min = -404.0f;
	float x_max = 404.0f;
	float y_min = -48.0f;
	float y_max = 48.0f;
	
	//collider盒子实际尺寸，通过盒子size需要乘以盒子scale才是实际大小。
	Vector3 boxSize;
	
	//map transform 
	Transform CacheTransform;
	Vector3 currPos;
	// Use this for initialization
	void Start () {
		//根据当前分辨率计算出移动范围
		UIRoot root = FindObjectOfType<UIRoot>();
		if(root!=null){
			// Without a UIRoot, height and width stay 0, so the limits become half the scaled box
			// size.
			float scale = (float)root.activeHeight/Screen.height;
			height = Mathf.CeilToInt (Screen.height*scale);
			width = Mathf.CeilToInt(Screen.width*scale);
		}
		
		CacheTransform = gameObject.transform;
		
		BoxCollider bc = GetComponent<BoxCollider> ();
		boxSize = bc.size;
		
		//设置TBDragToMove中要用到的一些必要参数
		TBDragToMove.height = height;
		TBDragToMove.width = width;
		TBDragToMove.boxSize = boxSize;//地图size不变。
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 p = CacheTransform.localPosition;
		Vector2 scale = CacheTransform.localScale;
		
		//根据地图当前伸缩后大小，改变偏移极限。
		x_max = (boxSize.x*scale.x - (float)width)*0.5f;
		x_min = -x_max;
		y_max = (boxSize.y*scale.y - (float)height)*0.5f;
		y_min = -y_max;
		
		//根据偏移范围确定当前偏移量
		if (p.x >= x_max)
			p.x = x_max;
		
		if (p.x <= x_min)
			p.x = x_min;
		
		if (p.y >= y_max)
			p.y = y_max;
		
		if (p.y <= y_min)
			p.y = y_min;
		//应用当前位移
		CacheTransform.localPosition = p;
	}
}
