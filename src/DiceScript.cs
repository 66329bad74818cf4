using UnityEngine;

public class DiceScript : MonoBehaviour {
	
	//make sure sprites are open in inspector or where it shows sprite image
	public Sprite one;	
	public Sprite two;	
	public Sprite three;	
	public Sprite four;	
	public Sprite eight;	
	public Sprite spinimage;
	private SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer>();
		
	}
	
	
	//UI calls this function when button is pressed
	public void GetRandomNumber(){
				
		// The integer Range excludes its upper bound, so the result is 0 to 4. Each face has a 1
		// in 5 chance, and the fifth face counts as 8, so there is no 5 to 7.
		int faceIndex = UnityEngine.Random.Range(0, 5);
		if(faceIndex == 0)
			{
				sr.sprite = one;
				TouchCheck.P1CurrentDiceValue = 1;
			}
		else if(faceIndex == 1)
			{
				sr.sprite = two;
				TouchCheck.P1CurrentDiceValue = 2;
			}
		else if(faceIndex == 2)
			{
				sr.sprite = three;
				TouchCheck.P1CurrentDiceValue = 3;
			}
		else if(faceIndex == 3)
			{
				sr.sprite = four;
				TouchCheck.P1CurrentDiceValue = 4;
			}
		else if(faceIndex == 4)
			{
				sr.sprite = eight;
				TouchCheck.P1CurrentDiceValue = 8;
			}
		

		
	}
}
