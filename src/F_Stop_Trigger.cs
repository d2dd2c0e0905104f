/*
 * Ends the automatic walk for this area's stages. When the player is inside during a walk, cases 2
 * to 6 hide the previous stage and box, restart the selected F_Stage or F_Stage_Boss, and stop the
 * player. Case 7 instead starts boss dialogue, moves the camera offset and turns the player
 * around. Clearing movin keeps the handler from repeating while the player stays in the trigger.
 */
using UnityEngine;

public class F_Stop_Trigger : MonoBehaviour {
	
	
	public GGMovement ggmove;
	public Camera2DFollow camscript;
	public F_Stage stage1;
	public F_Stage stage2;
	public F_Stage stage3;
	public F_Stage stage4;
	public F_Stage stage5;
	public F_Stage_Boss stage6;
	
	

	/// <summary>
	/// Only the values 2 through 7 have a case; any other value makes the trigger do nothing.
	/// </summary>
	public int stageOFSTOPTRIG;
	
	public GameObject previousStage;
	public GameObject previousBOX;
	
	void OnTriggerStay2D( Collider2D col  )
	{
		if(ggmove.notfree && ggmove.movin && col.gameObject.tag == "Player")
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
				stage6.NewDialog();

				// Shifts the camera follow offset to (-6, 5) for the boss dialogue, then stops and
				// flips the player.
				camscript.xshift = -6f;
				camscript.yshift = 5;
				
				ggmove.movin = false;
				ggmove.goright = 0;
				ggmove.Flip();
				break;
			}
			
		}
		
		
	}
	
}
