/*
 * Runs a math round game. Each round spawns four mosquitoes at fixed positions, floats a formula
 * label above each, and shows one formula's result in the centre. The player picks the slot whose
 * result matches, with arrow keys or direction sprites. A match scores 10 and builds the next
 * round; a miss locks input for three seconds. Mosquitoes drift toward startChild, and
 * OnTriggerScript destroys them on contact; Update sees that empty slot and starts a fresh round.
 * Round 20 is the last; after it the end panel appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class RodamMath : MonoBehaviour {
	/// <summary>
	/// Set in Start. PauseTime and OnTriggerScript dereference it in their Update, so it is null
	/// until this Start has run.
	/// </summary>
	public static RodamMath instance;
	private int index = 0;
	private int index_a = 0;
	private int index_b = 0;
	/// <summary>
	/// Three prefabs picked by GetRandomNum. Their tags Item1 to Item3 set the drift speed here and
	/// the life cost in OnTriggerScript.
	/// </summary>
	public GameObject[] myMosquitoes = new GameObject[3];
	/// <summary>
	/// The slot arrays use index 0 to 3, matching up, down, left and right for both keys and
	/// sprites.
	/// </summary>
	private int[] myxiabiao = new int[4];
	private int[] myIndex_a = new int[4];
	private int[] myIndex_b = new int[4];
	private GameObject[] myDirction = new GameObject[4];
	private int[] num_a = new int[4];
	private int[] num_b = new int[4];
	/// <summary>
	/// Result of each slot's formula. sumIndex picks the one shown in myCenterSum.
	/// </summary>
	private int[] sum = new int[4];
	public Transform[] myPositions = new Transform[4];
	public UILabel myCenterSum;
	public Camera mycamera;
	/// <summary>
	/// Static copy of mycamera so the static WorldToUI can reach the UI camera.
	/// </summary>
	public static Camera myCamera;
	public UILabel[] myLabelFormula = new UILabel[4];
	public UILabel[] myLabelClone = new UILabel[4];
	public GameObject startChild;
	public Transform test1;
	public int sumIndex = 0;
	public bool gamePunishment = false;
	private float floWaitTime = 3.0f;
	public bool boolGameEnd = false;
	private int[] myScore = new int[4];
	public UILabel myLabelScore;
	public int myCountdownTime = 3;
	public UILabel myLabel_Countdown;
	public int myAllScore = 0;
	private int operatorIndex  = 0;
	/// <summary>
	/// Round counter, raised in RadomMathPlus. New rounds are built only while it is 19 or less, so
	/// it stops at 20.
	/// </summary>
	public int checkpointIndex = 0;
	public UILabel myCheckpointLabel;
	/// <summary>
	/// Grows by one on rounds 1, 6, 11 and 16. Operands are drawn from 0 to fiveIndex*5-1.
	/// </summary>
	public int fiveIndex = 0;
	public UIPanel myEndPanel;
	public bool boolGameAgain = false;
	public AudioClip[] gameAudio;
	public UISprite myNoTouchPicture;
	void Start()
	{
		instance = this;
  		myCamera = mycamera;
		// Both run after three seconds. RadomMath fills myDirction and RadomMathPlus fills
		// myLabelClone.
		Invoke ("RadomMath", 3.0f);
		Invoke ("RadomMathPlus", 3.0f);
	}

	void Update()
	{
		if(boolGameAgain){

			boolGameAgain = false;
			for(int j = 0; j < 4; j ++)
			{
				myScore[j] = 0;
			}
		}
		// A slot whose mosquito is gone while its label remains means it was destroyed outside the
		// answer paths, for example on contact. Unity's == reports a destroyed object as null.
		// After a correct answer the arrays already hold the new round's objects, so this branch
		// does not fire for that case.
		for (int i = 0; i < 4; i++)
		{
			if (myDirction[i] == null && myLabelClone[i] != null)
			{

				for (int j = 0; j < 4; j++)
				{
					Destroy(myDirction[j]);
					Destroy(myLabelClone[j].gameObject);
				}
				StartCoroutine(NextMath());
				// Stops after one reset so the round is rebuilt only once per frame.
				break;
			}
		}
		//算式位置
		for(int i = 0; i < 4; i++)
		{
			if(myDirction[i] != null)
			{
				// Keeps each label three world units above its mosquito, converted into UI space.
				myLabelClone[i].gameObject.transform.position = WorldToUI(new Vector3(myDirction[i].transform.position.x, myDirction[i].transform.position.y + 3, myDirction[i].transform.position.z));
			}
			else if(myLabelClone[i] != null)
			{
				Destroy(myLabelClone[i].gameObject);

			}
			
		}
		//蚊子运动
		for (int i = 0; i < 4; i++)
		{
			// Each frame moves a fixed fraction of the remaining distance to startChild: 20% per
			// second for Item1, 9% for Item2, 5% for Item3. The approach slows as it nears; an
			// Item1 ten units away starts at about two units per second.
			if (myDirction[i] != null)
			{
				if(myDirction[i].tag == "Item1"){
					myDirction[i].transform.Translate((startChild.transform.position - myDirction[i].transform.position) * Time.deltaTime * 0.2f, Space.World);
				}
				if(myDirction[i].tag == "Item2"){
					myDirction[i].transform.Translate((startChild.transform.position - myDirction[i].transform.position) * Time.deltaTime * 0.09f, Space.World);
				}
				if(myDirction[i].tag == "Item3"){
					myDirction[i].transform.Translate((startChild.transform.position - myDirction[i].transform.position) * Time.deltaTime * 0.05f, Space.World);
				}
				
			}
		}

		//键盘运动
		if(!gamePunishment)
		{
			if(!PauseTime.instance.boolPause)
			{
				if (Input.GetKeyDown (KeyCode.UpArrow)) {
					// The match compares values, not slots. If two formulas share the shown
					// result, either key counts. Nothing happens if that slot's mosquito is
					// already gone.
					if (sum [sumIndex] == sum [0]) {
						if (myDirction [0] != null) {

							myScore [0] += 10;
							myAllScore = myScore [0] + myScore [1] + myScore [2] + myScore [3];
							for (int i = 0; i < 4; i++) {
								Destroy (myDirction [i]);
								Destroy (myLabelClone [i].gameObject);
							}
			
							// The old round is destroyed first. A new one is built only below
							// round 20, so round 20 ends with empty slots.
							if (checkpointIndex <= 19) {
								RadomMath ();
								RadomMathPlus ();

				

							}
						}
			
					} else {
						// A wrong pick starts the input lock instead of scoring.
						StartCoroutine (WaitSceond ());
					}
				}
				else if (Input.GetKeyDown (KeyCode.DownArrow)) {
					if (sum [sumIndex] == sum [1]) {

						if (myDirction [1] != null) {
							myScore [1] += 10;
							myAllScore = myScore [0] + myScore [1] + myScore [2] + myScore [3];
							for (int i = 0; i < 4; i++) {
								Destroy (myDirction [i]);
								Destroy (myLabelClone [i].gameObject);
							}
			
			
							if (checkpointIndex <= 19) {
								RadomMath ();
								RadomMathPlus ();
							}
						}
			
					} else {
						StartCoroutine (WaitSceond ());
					}
				}
				else if (Input.GetKeyDown (KeyCode.LeftArrow)) {
					if (sum [sumIndex] == sum [2]) {
						if (myDirction [2] != null) {
							myScore [2] += 10;
							myAllScore = myScore [0] + myScore [1] + myScore [2] + myScore [3];
							for (int i = 0; i < 4; i++) {
								Destroy (myDirction [i]);
								Destroy (myLabelClone [i].gameObject);
							}
			
			
							if (checkpointIndex <= 19) {
								RadomMath ();
								RadomMathPlus ();
							}
						}
			
					} else {
						StartCoroutine (WaitSceond ());
					}
				}
				else if (Input.GetKeyDown (KeyCode.RightArrow)) {
					if (sum [sumIndex] == sum [3]) {
						if (myDirction [3] != null) {
							myScore [3] += 10;
							myAllScore = myScore [0] + myScore [1] + myScore [2] + myScore [3];
							for (int i = 0; i < 4; i++) {
								Destroy (myDirction [i]);
								Destroy (myLabelClone [i].gameObject);
							}
			
							if (checkpointIndex <= 19) {
								RadomMath ();
								RadomMathPlus ();
							}
						}
			
					} else {
						StartCoroutine (WaitSceond ());
					}
				}
				// Refreshed only while input is accepted, so the label can lag during a lock or a
				// pause.
				myLabelScore.text = myAllScore.ToString ();
			}
		}
		// Once round 20 is cleared with life left, GameEnd shows the end panel.
		if (checkpointIndex == 20) {
			checkpointIndex = 20;
			for (int j = 0; j < 4; j++) {
				if (myDirction [j] == null && myLabelClone [j] == null && OnTriggerScript.instance.lifeNum > 0) {
					StartCoroutine (GameEnd ());
				}
			}
		}
	}
	//蚊子
	public ArrayList GetRandomNum() {
	    // Draws four values from 0 to 2 with replacement, so several slots can get the same
	    // prefab.
	    ArrayList list = new ArrayList();
	    ArrayList data = new ArrayList();
	    for (int index = 0; index < 3; index++) 
		{
	        data.Add(index);
	    }
	    for (int i = 0; i < 4; i++) {
	        int index = UnityEngine.Random.Range(0, data.Count);
	        list.Add(data[index]);
	    }
	    return list;
	}
	public void RadomMath()
	{	
		ArrayList list = GetRandomNum();
		for (int j = 0; j < 4; j++)
		{
			myxiabiao[j] = (int)list[j];
			index = myxiabiao[j];
			// Each slot gets a new instance placed with the pose of its myPositions entry.
			GameObject go = (GameObject)Instantiate(myMosquitoes[index]);
			myDirction[j] = go;
			myDirction[j].transform.position = myPositions[j].position;
			myDirction[j].transform.rotation = myPositions[j].rotation;
		}
	}
	public ArrayList GetRandomNum_a() {
	    ArrayList list = new ArrayList();
	    ArrayList data = new ArrayList();
	    // Needs at least four values to remove without running out. fiveIndex is at least 1 when
	    // this runs, giving 0 to 4.
	    for (int index = 0; index < fiveIndex * 5; index++) 
		{
	        data.Add(index);
	    }
	    for (int i = 0; i < 4; i++) {
	        int index = UnityEngine.Random.Range(0, data.Count);
	        list.Add(data[index]);
			// Removing each pick keeps the four a operands distinct. The b list is drawn
			// independently, so a slot can pair a number with itself.
			data.RemoveAt(index);
	    }
	    return list;
	}
	public ArrayList GetRandomNum_b() {
	    ArrayList list = new ArrayList();
	    ArrayList data = new ArrayList();
	    for (int index = 0; index < fiveIndex * 5; index++) 
		{
	        data.Add(index);
	    }
	    for (int i = 0; i < 4; i++) {
	        int index = UnityEngine.Random.Range(0, data.Count);
	        list.Add(data[index]);
			data.RemoveAt(index);
	    }
	    return list;
	}
	public void RadomMathPlus()
	{
			// Example: going from 5 to 6 gives (6-1)%5 == 0, so fiveIndex goes from 1 to 2 and
			// operands widen to 0 to 9.
			checkpointIndex ++;
			if((checkpointIndex -1) % 5 == 0){
				fiveIndex ++;
			}
			myCheckpointLabel.text = checkpointIndex.ToString();
			// Starting a round clears any active wrong-answer lock flag.
			gamePunishment = false;
			ArrayList list_a = GetRandomNum_a();
			ArrayList list_b = GetRandomNum_b();
			for (int j = 0; j < 4; j++)
			{
				// operatorIndex picks + or - for this slot and must be set before getString and
				// getSum, which both read it.
				operatorIndex = UnityEngine.Random.Range(0, 2);
				myIndex_a[j] = (int)list_a[j];
				myIndex_b[j] = (int)list_b[j];
				index_a = myIndex_a[j];
				index_b = myIndex_b[j];
				// Puts the larger operand first, so subtraction never goes negative. For example,
				// 2 and 7 become 7 - 2 with sum 5.
				Swap(ref index_a, ref index_b);
				UILabel go = (UILabel)Instantiate(myLabelFormula[j]);
				// Parented under test1, then scale reset to 1 so the clone keeps unit scale under
				// the UI parent.
				go.gameObject.transform.parent = test1;
				myLabelClone[j] = go;
				myLabelClone[j].transform.localScale = new Vector3(1, 1, 1);
				myLabelClone[j].text = getString(index_a, index_b);
				sum[j] = getSum(index_a,index_b);
				
			}
			sumIndex = UnityEngine.Random.Range(0, 4);
			myCenterSum.text = sum[sumIndex].ToString();
		
	}
	private void Swap(ref int a, ref int b)
	{
	    int temp = a;
	    // Exchanges only when b is larger; equal values stay as they are.
	    if (b > a)
	    {
	        a = b;
	        b = temp;
	    }
	}
	
	/// <summary>
	/// Converts world to screen through the main camera, then screen to world through the UI
	/// camera. z is flattened to the UI plane.
	/// </summary>
	public static Vector3 WorldToUI(Vector3 point)
    {
		//将一个物体的世界坐标转化到屏幕坐标，然后再由屏幕变成UI世界内的坐标
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(point);
		Vector3 uiPoint = myCamera.ScreenToWorldPoint(screenPoint);
		uiPoint.z = 0;
		return uiPoint;
    }
	IEnumerator CheckMath()
	{
		yield return new WaitForSeconds(1f);
		for (int i = 0; i < 4; i++)
		{
			myDirction[i] = null;
			if (myDirction[i])
			{
				Destroy(myLabelFormula[i].gameObject);

			}
		}

	}
	/// <summary>
	/// Wrong-answer lock: shows myNoTouchPicture for floWaitTime seconds while gamePunishment
	/// blocks keys and taps. The wait uses scaled time, so it does not elapse while paused.
	/// </summary>
	IEnumerator WaitSceond()
	{
		gamePunishment = true;
		myNoTouchPicture.gameObject.SetActive(true);
		yield return new WaitForSeconds(floWaitTime);
		myNoTouchPicture.gameObject.SetActive(false);
		gamePunishment = false;
	}
	IEnumerator CountdownTime()
	{
		for(;;)
		{
			yield return new WaitForSeconds(1.0f);
			myCountdownTime --;
			// Cycles the label through 2, 1, 3, 2 and so on, since 0 is replaced by 3 before
			// display.
			if(myCountdownTime <= 0)
			{
				myCountdownTime = 3;
			}
			myLabel_Countdown.text = myCountdownTime.ToString();
		}
	}
	IEnumerator NextMath()
	{
		yield return new WaitForSeconds(0f);
		// No new round starts after life reaches zero or past round 19.
		if(!boolGameEnd){
			if(checkpointIndex <= 19){
				RadomMath();
				RadomMathPlus();
			}
		}
	}
	/// <summary>
	/// Tap counterpart of the arrow keys. Sprite names map to slots 0 to 3 with the same match,
	/// score and lock rules.
	/// </summary>
	public void OnClick(GameObject obj)
	{
		if (!gamePunishment)
		{
			if (obj.name == "Sprite_up") {
			
				if (sum [sumIndex] == sum [0]) {
					if (myDirction [0] != null) {
						myScore [0] += 10;
						myAllScore = myScore [0] + myScore [1] + myScore [2] + myScore [3];
						for (int i = 0; i < 4; i++) {
							Destroy (myDirction [i]);
							Destroy (myLabelClone [i].gameObject);
						}
			
						if (checkpointIndex <= 19) {
							RadomMath ();
							RadomMathPlus ();
						}
					}
			
				} else {
					StartCoroutine (WaitSceond ());
				}
			}
			if(obj.name == "Sprite_down")
			{
				if (sum [sumIndex] == sum [1]) {
					if (myDirction [1] != null) {
						myScore [1] += 10;
						myAllScore = myScore [0] + myScore [1] + myScore [2] + myScore [3];
						for (int i = 0; i < 4; i++) {
							Destroy (myDirction [i]);
							Destroy (myLabelClone [i].gameObject);
						}
			
			
						if (checkpointIndex <= 19) {
							RadomMath ();
							RadomMathPlus ();
						}
					}
			
				} else {
					StartCoroutine (WaitSceond ());
				}
			}
			if(obj.name == "Sprite_left")
			{
				if (sum [sumIndex] == sum [2]) {
					if (myDirction [2] != null) {
						myScore [2] += 10;
						myAllScore = myScore [0] + myScore [1] + myScore [2] + myScore [3];
						for (int i = 0; i < 4; i++) {
							Destroy (myDirction [i]);
							Destroy (myLabelClone [i].gameObject);
						}
			
			
						if (checkpointIndex <= 19) {
							RadomMath ();
							RadomMathPlus ();
						}
					}
			
				} else {
					StartCoroutine (WaitSceond ());
				}
			}
			if(obj.name == "Sprite_right")
			{
				if (sum [sumIndex] == sum [3]) {
					if (myDirction [3] != null) {
						myScore [3] += 10;
						myAllScore = myScore [0] + myScore [1] + myScore [2] + myScore [3];
						for (int i = 0; i < 4; i++) {
							Destroy (myDirction [i]);
							Destroy (myLabelClone [i].gameObject);
						}
			
						if (checkpointIndex <= 19) {
							RadomMath ();
							RadomMathPlus ();
						}
					}
			
				} else {
					StartCoroutine (WaitSceond ());
				}
			}
		}
	}
	public string getString(int a, int b)
    {
        // Uses the current operatorIndex. For example, 7, 2 and index 1 give "7 - 2".
        return a + " " + getOperatorString() + " " + b;
    }
	public int getSum(int a, int b)
    {
        int num = 0;
		// Random.Range(0, 2) yields only 0 or 1, so one of these two branches always sets num.
		if (operatorIndex==0)
		{
			num = a + b;
		}
		if (operatorIndex==1)
		{
			num = a - b;
		}
		return num;
    }
    public string getOperatorString()
    {
        string value = string.Empty;
		if (operatorIndex == 0)
		{
			value = "+";
		}
		if (operatorIndex == 1)
		{
			value = "-";
		}
        return value;
    }
	/// <summary>
	/// The flag is set at once, which stops NextMath and the Escape pause. The panel shows one
	/// second later if the flag is still true.
	/// </summary>
	IEnumerator GameEnd()
	{
		boolGameEnd = true;
		yield return new WaitForSeconds(1f);
		if(boolGameEnd){
			myEndPanel.gameObject.SetActive(true);
		}
	}
}
