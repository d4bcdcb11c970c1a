/*
 * Tracks the player's life, which drops when a mosquito enters this trigger. The game ends once
 * life reaches zero.
 */
using UnityEngine;

public class OnTriggerScript : MonoBehaviour {

	public UISlider myLifeSlider;
	public int lifeNum = 100;
	public UIPanel myOverPanel;
	public static OnTriggerScript instance;
	void Start () {
		instance = this;
	}
	void Update () {
		// The slider eases toward lifeNum/100 each frame. For example, lifeNum 70 targets 0.7.
		myLifeSlider.value = Mathf.Lerp(myLifeSlider.value, lifeNum / 100.0f, Time.deltaTime);
		if(lifeNum <= 0){
			RodamMath.instance.boolGameEnd = true;
			myOverPanel.gameObject.SetActive(true);

		}
	}
	 void OnTriggerEnter(Collider col) {
		switch (col.gameObject.tag)
			{
			case "Item1":
			
				lifeNum -= 10;
				// Destroying the mosquito empties its slot, which RodamMath.Update takes as the
				// end of the round. Item1 costs 10 life, Item2 15, Item3 20.
				Destroy(col.gameObject);
				break;
			case "Item2":
			
				lifeNum -= 15;
				Destroy(col.gameObject);
				break;
			case "Item3":
			
				lifeNum -= 20;
				Destroy(col.gameObject);
				break;
				
			}
	}
}
