/*
 * Runs a swipeable help pager over HelpSprites using three image slots that rotate, with the
 * centre slot showing the current page and the side slots holding its neighbours. A one-finger
 * swipe left moves forward and a swipe right moves back; the slots tween over 0.8 s while
 * StaticData.isCanTouchMove blocks further swipes. After the tween, a coroutine pins the slots in
 * place, rotates the slot array and loads the new neighbour sprite. Show_Bar lights the indicator
 * child matching CurrentIndex. OnEnable resets to page one and sets the game state to help, and
 * the cancel button hides the view and returns the state to GameUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HelpManager : MonoBehaviour {

	public GameObject item_1;
	public GameObject item_2;
	public GameObject item_3;
	private GameObject _formerObject;
	private GameObject _currentObject;
	private GameObject _nextObject;
	private Vector3 _formerPos;
	private Vector3 _currentPos;
	private Vector3 _nextPos;
	public Sprite[] HelpSprites;
	private Vector2 touchfirst = Vector2.zero; //滑动起始点
	private Vector2 touchSecond = Vector2.zero;//滑动终止点
	private GameObject[] gameObjectArrays = new GameObject[3];
	/// <summary>
	/// Never assigned, so it keeps its default of 0, the first page.
	/// </summary>
	private int minIndex;
	private int maxIndex;
	private int CurrentIndex;

	public Transform bar_trans;
	public Button cancle_Btn;

	List<Transform> bars = new List<Transform>();

	void Awake(){
		if(bar_trans){
			for(int i = 0; i < bar_trans.childCount; i++){
				bars.Add (bar_trans.GetChild(i));
			}
		}
		gameObjectArrays[0] = item_1;
		gameObjectArrays[1] = item_2;
		gameObjectArrays[2] = item_3;
		_formerObject = gameObjectArrays [0];
		_currentObject = gameObjectArrays [1];
		_nextObject = gameObjectArrays [2];

		_formerPos = _formerObject.transform.position;
		_currentPos = _currentObject.transform.position;
		_nextPos = _nextObject.transform.position;


		// Awake reads HelpSprites[1], so at least two sprites are needed; with N sprites the pages
		// run from 0 to N-1.
		maxIndex = HelpSprites.Length - 1;
		CurrentIndex = 0;
		gameObjectArrays[0].GetComponent<Image>().sprite = HelpSprites[0];
		// The left slot also gets page 0, which no swipe can bring into view at index 0; after the
		// first forward move this slot comes round to the right and ChangeSprite replaces its
		// sprite.
		gameObjectArrays[1].GetComponent<Image>().sprite = HelpSprites[0];
		gameObjectArrays[2].GetComponent<Image>().sprite = HelpSprites[1];
		Show_Bar ();

		if(cancle_Btn){
			cancle_Btn.onClick.AddListener(CancleBtnOnClick);
		}
	}
	
	/// <summary>
	/// Ends a slide that closing the view cut short, puts the slots, their places and the cached
	/// references back in their first order, with page one in the centre, and lets swipes in again.
	/// </summary>
	void Reset(){
		iTween.Stop(item_1);
		iTween.Stop(item_2);
		iTween.Stop(item_3);
		StaticData.isCanTouchMove = true;
		gameObjectArrays[0] = item_1;
		gameObjectArrays[1] = item_2;
		gameObjectArrays[2] = item_3;
		_formerObject = gameObjectArrays [0];
		_currentObject = gameObjectArrays [1];
		_nextObject = gameObjectArrays [2];
		_formerObject.transform.position = _formerPos;
		_currentObject.transform.position = _currentPos;
		_nextObject.transform.position = _nextPos;
		CurrentIndex = 0;
		gameObjectArrays[0].GetComponent<Image>().sprite = HelpSprites[0];
		gameObjectArrays[1].GetComponent<Image>().sprite = HelpSprites[0];
		gameObjectArrays[2].GetComponent<Image>().sprite = HelpSprites[1];
		Show_Bar ();
	}

	void CancleBtnOnClick(){
		ViewMgr.Instance.HideView (ObjectName._canvas_Help);
		StaticData.currentGameState = StaticData.GameState.GameUI;
	}

	void Update () {
		if(Input.touchCount == 1 && StaticData.isCanTouchMove){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				touchfirst = Input.GetTouch(0).position;
			}
			// Direction is decided by x alone: any horizontal difference, even one pixel, counts
			// as a swipe, and an equal x does nothing.
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
				touchSecond = Input.GetTouch(0).position;
				//下一页
				if(touchSecond.x < touchfirst.x){
					// On the last page the swipe is ignored and swipes stay unlocked.
					if(CurrentIndex >= maxIndex)
						return;
					//得到目标图
					CurrentIndex++;
					// For example, with 4 pages on page 1, a swipe left makes CurrentIndex 2, and
					// the right slot, already holding page 2, slides into the centre.
					ActionMove(0);
					// Locked after the move starts so that no second swipe can begin during the
					// tween; CurrentPos unlocks it again.
					StaticData.isCanTouchMove = false;
				}
				if(touchSecond.x  > touchfirst.x){
					if(CurrentIndex <= minIndex)
						return;
					CurrentIndex--;
					ActionMove(1);
					StaticData.isCanTouchMove = false;
				}
			}
		}
	}

	/// <summary>
	/// OnEnable runs each time the view is activated, so every opening starts again from page one.
	/// </summary>
	public void OnEnable(){
		Reset ();
		StaticData.currentGameState = StaticData.GameState.help;
	}

	private void ActionMove(int dir){
		if(dir==0){
			// The left slot jumps straight to the right-hand place without a tween, since it
			// becomes the new next slot.
			_formerObject.transform.position = _nextPos;
			iTween.MoveTo(_currentObject,_formerPos,0.8f);
			iTween.MoveTo(_nextObject,_currentPos,0.8f);
		}else{
			_nextObject.transform.position = _formerPos;
			iTween.MoveTo (_currentObject,_nextPos,0.8f);
			iTween.MoveTo (_formerObject,_currentPos,0.8f);
		}
		Show_Bar ();
		StartCoroutine(CurrentPos(dir));
	}

	IEnumerator CurrentPos(int dir){
		// Waits 0.81 s, just past the 0.8 s tweens, then sets each slot directly to its final
		// place.
		yield return new WaitForSeconds(0.81f);
		if(dir == 0){
			_formerObject.transform.position = _nextPos;
			_currentObject.transform.position = _formerPos;
			_nextObject.transform.position = _currentPos;
			// A forward rotation turns [former, current, next] into [current, next, former],
			// matching where each object now stands.
			GameObject temp = gameObjectArrays[0];
			gameObjectArrays[0] = gameObjectArrays[1];
			gameObjectArrays[1] = gameObjectArrays[2];
			gameObjectArrays[2] = temp;
		}else{
			_formerObject.transform.position = _currentPos;
			_currentObject.transform.position = _nextPos;
			_nextObject.transform.position = _formerPos;
			// A backward rotation turns [former, current, next] into [next, former, current].
			GameObject temp = gameObjectArrays[2];
			gameObjectArrays[2] = gameObjectArrays[1];
			gameObjectArrays[1] = gameObjectArrays[0];
			gameObjectArrays[0] = temp;
		}
		_formerObject = gameObjectArrays [0];
		_currentObject = gameObjectArrays [1];
		_nextObject = gameObjectArrays [2];
		StaticData.isCanTouchMove = true;

		ChangeSprite (dir);
	}

	private void ChangeSprite(int dir){
		if(dir == 0){
			// Only the slot that has wrapped to the far side needs a new sprite: on page 2 of 4
			// after a forward move the right slot gets page 3, and on the last page nothing is
			// loaded.
			if(CurrentIndex + 1 <= maxIndex)
				gameObjectArrays[2].GetComponent<Image>().sprite = HelpSprites[CurrentIndex+1];
		}else{
			if(CurrentIndex - 1 >= 0)
				gameObjectArrays[0].GetComponent<Image>().sprite = HelpSprites[CurrentIndex-1];
		}
	}

	private void Show_Bar(){
		if(bars.Count <= 0)
			return;
		for(int i = 0; i < bars.Count; i++){
			bars[i].gameObject.SetActive(false);
		}
		// Needs one bar child per page; if there are fewer children, a page past the last bar
		// makes this index throw.
		bars[CurrentIndex].gameObject.SetActive (true);
	}
}
