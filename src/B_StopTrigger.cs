/*
 * Ends the automatic walk between stages. While the player stays in this trigger and GGMovement
 * has both notfree and movin set (Flag.NextStage sets both), the handler hides previousStage and
 * previousBOX, calls Restart on the stage that stageOFSTOPTRIG selects, and stops the player.
 * OnTriggerStay2D runs on every physics step while the player overlaps the trigger, so clearing
 * movin is what stops these actions from running again.
 */
using UnityEngine;

public class B_StopTrigger : MonoBehaviour {


	public GGMovement ggmove;
	public Camera2DFollow camscript;
	public B_Stage_1 stage1;
	public B_Stage_2 stage2;
	public B_Stage_3 stage3;
	public B_Stage_4 stage4;
	public B_Stage_5 stage5;
	public B_Stage_6 stage6;
	public B_Stage_7 stage7;
	public B_Stage_8 stage8;



	/// <summary>
	/// Selects the stage to restart. Only the values 2 through 8 have a case, so any other value
	/// makes the trigger do nothing.
	/// </summary>
	public int stageOFSTOPTRIG;

	public GameObject previousStage;
	public GameObject previousBOX;

	void OnTriggerStay2D( Collider2D col  ){
		if(ggmove.notfree && ggmove.movin && col.gameObject.tag == "Player"){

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
				ggmove.notfree = false;

				break;
			case 7:

				previousStage.SetActive(false);
				previousBOX.SetActive(false);
				stage7.Restart();
				ggmove.movin =false;
				ggmove.goright = 0;
				ggmove.notfree = false;

				break;
			case 8:

				previousStage.SetActive(false);
				previousBOX.SetActive(false);
				stage8.Restart();
				ggmove.movin =false;
				ggmove.goright = 0;
				// Case 8 clears movin and goright but, unlike cases 2 to 7, leaves notfree set.
				break;
			}

		}


	}

}
