/*
 * Ends the automatic walk for this area's stages. When the player is inside during a walk (notfree
 * and movin set), cases 2 to 6 hide the previous stage and box, call Restart on the selected
 * E_Stage or E_Stage_Boss, and stop the player. Case 7 instead starts boss dialogue. Clearing
 * movin stops the handler from firing on later physics steps.
 */
using UnityEngine;

public class E_Stop_Trigger : MonoBehaviour {
	
	
	public GGMovement ggmove;
	public Camera2DFollow camscript;
	public E_Stage stage1;
	public E_Stage stage2;
	public E_Stage stage3;
	public E_Stage stage4;
	public E_Stage stage5;
	public E_Stage_Boss stage6;
	
	
	
	/// <summary>
	/// Only the values 2 through 7 have a case; any other value makes the trigger do nothing.
	/// </summary>
	public int stageOFSTOPTRIG;
	
	public GameObject previousStage;
	public GameObject previousBOX;
	
	void OnTriggerStay2D( Collider2D col  )
	{
		if(col.gameObject.tag == "Player" && ggmove.notfree && ggmove.movin)
		{
			
			switch (stageOFSTOPTRIG) {
				
			case 2:
				
				previousStage.SetActive(false);
				previousBOX.SetActive(false);
				stage2.Restart();
				ggmove.movin =false;
				ggmove.goright = 0;
				ggmove.notfree = false;

				
				break;
			case 3:
				
				previousStage.SetActive(false);
				previousBOX.SetActive(false);
				stage3.Restart();
				ggmove.movin =false;
				ggmove.goright = 0;
				ggmove.notfree = false;

				
				break;
			case 4:
				
				previousStage.SetActive(false);
				previousBOX.SetActive(false);
				stage4.Restart();
				ggmove.movin =false;
				ggmove.goright = 0;
				ggmove.notfree = false;

				
				break;
			case 5:
				
				previousStage.SetActive(false);
				previousBOX.SetActive(false);
				stage5.Restart();
				ggmove.movin =false;
				ggmove.goright = 0;
				ggmove.notfree = false;

				break;
			case 6:
				
				previousStage.SetActive(false);
				previousBOX.SetActive(false);
				stage6.Restart();
				ggmove.movin =false;
				ggmove.goright = 0;

				break;
			case 7:

				// Sets the boss dialogue index to 5 before NewDialog and stops the player. It
				// leaves notfree set and hides nothing.
				stage6.numofSpeech = 5;
				stage6.NewDialog ();

				ggmove.movin = false;
				ggmove.goright = 0;

				break;
			}
			
		}
		
		
	}
	
}
