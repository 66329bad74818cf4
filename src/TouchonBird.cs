using UnityEngine;


public class TouchonBird : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The touch check stays true every frame a finger is down, not only on the press.
		// Input.mousePosition follows the first touch through Unity's mouse emulation.
		if (Input.touchCount > 0 || Input.GetMouseButtonDown(0)) 
		{ 
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition); 
			RaycastHit hit; 
			if (Physics.Raycast (ray, out hit, 300.0F)) 
			{
			string GameObjectName = hit.transform.gameObject.name;
			if (GameObjectName.Equals ("p1Dice")) {
					// Clearing AcceptDiceClicks blocks a second throw until the turn logic sets it
					// again.
					if (TouchCheck.AcceptDiceClicks == true) {
						//if it P1 and we are accepting dice clicks
						TouchCheck.p1DiceClicked = true;
						TouchCheck.AcceptDiceClicks = false;
					}
				} else if (GameObjectName.Equals ("p2Dice")) {
				Debug.Log (GameObjectName);
					// if its P2 and we are accepting dice clicks
					if (TouchCheck.AcceptDiceClicks == true) {
							TouchCheck.p2DiceClicked = true;
							TouchCheck.AcceptDiceClicks = false;
					}
				Debug.Log (hit.transform.gameObject.name);
				} else {
				
					//if we are accpting clicks and dont accept dice clicks
					if (TouchCheck.AcceptClicks == true && TouchCheck.AcceptDiceClicks == false && TouchCheck.P1CurrentDiceValue > 0) {
						// After a non-8 throw with no pawns on the board, tapping a pawn in
						// p2Captured passes the turn and throws for P2. The name match ignores
						// case.
						if (TouchCheck.P1CurrentDiceValue != 8 && TouchCheck.p1PlayListOnboard.Count == 0) {
						//if the touched pawn is among the captured ones, the turn passes to P2
						if(TouchCheck.p2Captured.Exists(x => string.Equals(x, GameObjectName, System.StringComparison.OrdinalIgnoreCase))){
							TouchCheck.AcceptClicks = false;
							TouchCheck.AcceptDiceClicks = true;
							TouchCheck.P1CurrentDiceValue = 0;
							TouchCheck.p2DiceClicked = true;
						}else{
							//we verify the name of the object clicked and store it in a variable
							TouchCheck.WhoDoIMove = GameObjectName;
						}
						} else
							TouchCheck.WhoDoIMove = GameObjectName;
					}
					//if we are accpting clicks and dont accept dice clicks and its players pawn
					if (PlayerSettings.DevicePawnMoveAuto == false) {
						if (TouchCheck.AcceptClicks == true && TouchCheck.AcceptDiceClicks == false && TouchCheck.P2CurrentDiceValue > 0) {

							if (TouchCheck.P2CurrentDiceValue != 8 && TouchCheck.p2PlayListOnboard.Count == 0 && TouchCheck.p1Captured.Exists (x => string.Equals (x, GameObjectName, System.StringComparison.OrdinalIgnoreCase))) {
								TouchCheck.AcceptClicks = false;
								TouchCheck.AcceptDiceClicks = true;
								TouchCheck.P2CurrentDiceValue = 0;
								TouchCheck.p1DiceClicked = true;
							} else {
								//we verify the name of the object clicked and store it in a variable
								TouchCheck.WhoDoIMove = GameObjectName;
							}

						}
					}
				}

			}
		} 
	}
}
