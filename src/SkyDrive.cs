/*
 * While the head-start or sky-drive power-up is active, this object lays out one trail of cells
 * per activation and then scrolls toward the drone. When neither power-up is active, it sits at
 * the drone's z and rearms. Update sizes the trail from road speed and power-up duration. skyCoin
 * walks the trail cell by cell, starting in the drone's lane and possibly shifting one lane every
 * five cells, with an extra cell bridging each lane change. arkCellGenerated latches so that each
 * activation builds only one trail.
 */
using UnityEngine;

[System.Serializable]
public partial class SkyDrive : MonoBehaviour {

	private float ARK_CELL_SPACING = 10.0f; // distance between ark cells
	private int ARK_CELL_HEIGHT = 48; // arkcell height above road

	private UiManager uiManager;
	
	private roadManager roadMgr;
	private obstacleManager obsManager;
	
	private bool arkCellGenerated;
	
	
	//three lanes
	float[] positions = new float[3];

	public virtual void OnEnable() {
		// initialize references
		roadMgr = (roadManager)GameObject.Find("RoadManager").GetComponent("roadManager");
		uiManager = (UiManager)GameObject.Find("UIManager").GetComponent("UiManager");
		obsManager = (obstacleManager)GameObject.Find("ObstaclesManager").GetComponent("obstacleManager");
		
		//three lanes
		positions[0] = -18;
		positions[1] = 0;
		positions[2] = 18;

		// start off screen
		float pathEnd = uiManager.drone.transform.position.z + 5;
		Vector3 pos;
		
		pos = transform.position;
		pos.z = pathEnd;
		transform.position = pos;
		
	}
	
	public virtual void Update() {
		
		if(Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].IsActive || Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].IsActive) {
			
			// Sky drive is tested first, so its duration wins when both power-ups are active.
			if(!arkCellGenerated) {
				
				// get remaining distance from normal path
				float patchLength = roadMgr.speed*40;
			
				// get remaining distance from head start path
				if(Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].IsActive)
					patchLength = patchLength * Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].Duration - 100;
				
				else if(Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].IsActive)
					patchLength = patchLength * Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].Duration-100;

				// Example: speed 1 and duration 10 give 40*10-100 = 300, so skyCoin receives 95
				// and places floor(95/10) = 9 cells.
				skyCoin(patchLength - 205);
				
				arkCellGenerated = true;
				
				// move back after delate
				float pathEnd = uiManager.drone.transform.position.z + 200;
				Vector3 startPos;
				startPos = transform.position;
				startPos.z = pathEnd;
				transform.position = startPos;
			}

			// Moves toward the drone by speed*40 units per second, the same factor used to size
			// the trail.
			float moveZ = transform.position.z-Time.deltaTime * roadMgr.speed*40;
			Vector3 pos = transform.position;
			pos.z = moveZ;
			transform.position = pos;
		}
		else {
			float pathEnd = uiManager.drone.transform.position.z;
			Vector3 pos;
			pos = transform.position;
			pos.z = pathEnd;
			transform.position = pos; 
			// Clearing the latch lets the next activation build a fresh trail.
			arkCellGenerated = false;
		}
	}

	private void skyCoin (float patchLength) {
		// 0 = left
		// 1 = middle
		// 2 = right
		int lane = uiManager.drone.transform.position.x == 0 ? 1 : (uiManager.drone.transform.position.x >= 0 ? 2 : 0);
		
		// Cells go at z offsets 10, 20, 30 and so on. The lane test maps drone x == 0 to middle, x
		// > 0 to right and x < 0 to left.
		int noCells = (int)Mathf.Floor(patchLength / ARK_CELL_SPACING);
		float pos = positions[lane];
		float y = ARK_CELL_HEIGHT;
		
		for(int i=1; i <= noCells; i++) {
			
			fillCoin(pos, y, (i*ARK_CELL_SPACING), i*15);

			if(i > 0 && i %5 == 0) { 					// move lanes every 5 cells
				// Integer Range(0,2) yields 0 or 1. A result of 1 moves one lane left, 0 moves one
				// lane right, and the result is clamped, so at an edge lane half of the switches
				// leave the lane unchanged.
				lane = lane + (UnityEngine.Random.Range(0,2) != 0 ? -1 : 1);
				if(lane < 0 ) lane = 0;
				if(lane > 2) lane = 2;
			
				// fill the middle of last.current cell if it has changed lanes
				int newPos = (int)positions[lane];
				// Lane values are whole numbers, so this compare is exact. A move from 0 to 18
				// adds a cell at x 9, half a spacing further along z.
				if(newPos != pos)
					fillCoin( (newPos+pos)/2, y, (i*ARK_CELL_SPACING)+ARK_CELL_SPACING/2, i*15);
			
				pos = newPos;
			}
		}
	}
	
	
	public virtual void Main() {}
}
