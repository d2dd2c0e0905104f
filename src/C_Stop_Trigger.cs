/*
 * Works like the other stop triggers for this area's stages. When the player is inside during an
 * automatic walk (notfree and movin set), it hides the previous stage and box, restarts the
 * C_Stage or C_Stage_Boss that stageOFSTOPTRIG selects, and stops the player. Clearing movin keeps
 * the handler from repeating on later physics steps.
 */
using UnityEngine;

public class C_Stop_Trigger : MonoBehaviour {


	public GGMovement ggmove;
	public Camera2DFollow camscript;
	public C_Stage stage1;
	public C_Stage stage2;
	public C_Stage stage3;
	public C_Stage stage4;
	public C_Stage stage5;
	public C_Stage_Boss stage6;



	/// <summary>
	/// Only the values 2 through 6 have a case; any other value makes the trigger do nothing.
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
				// The boss case clears movin and goright but leaves notfree set.
				ggmove.goright = 0;

				break;


			}

		}


	}

}
