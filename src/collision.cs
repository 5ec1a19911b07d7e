/*
 * Resolves contacts on the player's front trigger. Ramps start the jump coroutine; for other
 * contacts the result depends on whether the Shield power-up is active. With a shield, ducking
 * under a barricade or cop only animates it, other solid contacts spend the shield and start the
 * crash coroutine, and tutorial ground has its own path. Without a shield, qualifying obstacles
 * that the side triggers colL and colR have not already recorded are stored in hit and hittruck,
 * with a side sign in disnorm. Separately, while a breakable time freeze is active, listed objects
 * are swapped for debris prefabs under the road's PlayGridAll.
 */
using UnityEngine;

//custom
using Core;

[System.Serializable]
public class collision : MonoBehaviour{
	/// <summary>
	/// Set when a frontal hit is recorded; in this class only reset clears it.
	/// </summary>
	public bool hit;
	public GameObject hittruck;
	public Transform shadow;
	public droneScript scoreD;
	public collisionL colL;
	public collisionL colR;
	public GameObject flyscore;
	public Animation flyanim;
	public Texture tex;
	public Transform dronedum;
	public Vector3 dist;
	/// <summary>
	/// Side of the last recorded hit: 1 for right, -1 for left, 0 for near head-on.
	/// </summary>
	public float disnorm;
	public droneScript droneScr;
	public Vector3 scoovec;
	public gameCam cam;
	public float time;
	public UiManager uiMan;
	public roadManager roadMan;

	public GameObject topHurdleDestroyed;
	public GameObject midHurdleDestroyed;
	public GameObject LowerHurdleDestroyed;
	public GameObject powerupCollectFX;
	public virtual void OnEnable(){
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
	}

	public virtual void Update(){

	}

	public virtual void OnTriggerEnter(Collider oth){
	
	if(oth.GetComponent<Collider>().gameObject.tag == "ramp" ){
			
			// Ramps start the jump and return at once, so they never reach the shield or freeze
			// handling.
			StartCoroutine(droneScr.Rampjum());
			return;
		

		}
		
		
		// skydriveRamp contacts are ignored completely.
		if(oth.GetComponent<Collider>().gameObject.tag == "skydriveRamp"){
				return; }

		if (Core.Singleton<PowerUpManager>.Instance[PowerUpManager.Instance.Shield].IsActive) {
			// With a shield, a ducking player passes under barricades and cops, which only play
			// their collide animation.
			if ((oth.GetComponent<Collider>().tag == "Barricade") && droneScr.ducking) {
				((Barricade)oth.transform.GetComponent(typeof(Barricade))).anim.SetBool("Collide", true);
			} else if ((oth.GetComponent<Collider>().tag == "Cop") && droneScr.ducking) {
				((Obstacle)oth.transform.GetComponent(typeof(Obstacle))).Anim.SetBool("Collide", true);
			} else if ((((oth.GetComponent<Collider>().gameObject.tag != "train") && (oth.GetComponent<Collider>().tag != "road")) && (oth.GetComponent<Collider>().tag != "shield") && (oth.GetComponent<Collider>().tag != "Shield") && (droneScr.groundtag != "Tutorial")) && !(droneScr.stumbleStatus)) {
					// Any other contact that is not train, road or a shield pickup, off tutorial
					// ground and while not stumbling, uses up the shield. The helmet crash is
					// tracked, the shield is deactivated and both crash flags are set before the
					// coroutine starts.
					MissionManager.Instance.TrackCrashWithHelmet(1);
					Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Shield].Deactivate();
				droneScr.isCrashed = true;
				droneScr.isShieldCrashed = true;
				StartCoroutine(uiMan.destroyallRe(false));

			} else if ((droneScr.groundtag == "Tutorial")) {
				// On tutorial ground the shield is spent, but the crash flags stay unset.
				Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Shield].Deactivate();
				StartCoroutine(uiMan.destroyallTutorial());
			}
		} else if (!(Core.Singleton<PowerUpManager>.Instance[PowerUpManager.Instance.Shield].IsActive)) {
			// Counts obstacle, tunnel, barricade and cop tags, skipping objects already stored in
			// colL or colR. A tunnel counts only on the two highway ground tags.
			if ((((((oth.gameObject.tag == "obstacle") || (oth.gameObject.tag == "tunnel")) || (oth.gameObject.tag == "Barricade")) || (oth.gameObject.tag == "Cop")) && (colL.hittruck != oth.GetComponent<Collider>().gameObject) && (colR.hittruck != oth.GetComponent<Collider>().gameObject)) && (!(oth.GetComponent<Collider>().gameObject.tag == "tunnel") || ((droneScr.groundtag == "Straight_Road_4_Lane_highwayRoad") || (droneScr.groundtag == "Straight_Road_4_Lane_highwayRoad_new")))) {
				if ((oth.GetComponent<Collider>().tag == "Barricade") && droneScr.ducking) {
					// Sliding into a barricade without a shield knocks it over through its
					// animation and counts toward the slide mission.
					MissionManager.Instance.TrackSlideAndDestroyObstacles(1);
					((Barricade)oth.transform.GetComponent(typeof(Barricade))).anim.SetBool("Collide", true);
				} else if (((oth.GetComponent<Collider>().tag != "Cop") || !(droneScr.ducking)) && !(droneScr.isinVehicle)) {
					// A cop is skipped while ducking, and nothing is recorded while the player is
					// in a vehicle.
					hit = true;
					hittruck = oth.GetComponent<Collider>().gameObject;
					dist = oth.GetComponent<Collider>().gameObject.transform.position - dronedum.position;
					// Both vectors are flattened to the ground plane so height differences do not
					// affect the angle.
					dist.y = 0;
					dist.Normalize();
					scoovec = dronedum.transform.root.forward;
					scoovec.y = 0;
					scoovec.Normalize();
					// Vector3.Angle returns 0 to 180, so only the test against 7.5 matters. For
					// example, 20 degrees picks a side and 5 degrees gives disnorm 0.
					float ang = Vector3.Angle(dist, scoovec);
					if (((ang > 7.5f)) || !((ang >= -7.5f))) {
						// With forward +z and the obstacle at +x, the cross product's y is 1,
						// giving disnorm 1 for right; zero or negative gives -1.
						if (!((Vector3.Cross(scoovec, dist).y <= 0))) disnorm = 1; else
							disnorm = -1;
					} else disnorm = 0;
				}
			}


		}

		// Runs after the shield branches for every contact except ramps, but only while the freeze
		// is breakable and the tag is one of those listed.
		if((Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.MagicTimeFreeze] as PowerUpMagicFreeze).IsBreakableTimeFreeze && (oth.GetComponent<Collider>().tag == "Barricade" || oth.GetComponent<Collider>().tag == "Shield" || oth.GetComponent<Collider>().tag == "Cop" || oth.GetComponent<Collider>().tag == "obstacle" || oth.GetComponent<Collider>().tag == "tunnel" || oth.GetComponent<Collider>().tag == "Coin" || oth.GetComponent<Collider>().tag == "bomb" )){
			
			// Wooden hurdles are destroyed only when rotated about y, and no debris is spawned for
			// them.
			if(oth.gameObject.name=="Wooden_Hurdles(Clone)"&& oth.gameObject.transform.eulerAngles.y!=0)
				
				Destroy(oth.gameObject);
			
			else if (oth.gameObject.name=="Hurdle_Mid"||oth.gameObject.name=="BombForMagicTimeFreeze(Clone)" || oth.gameObject.name=="Coin(Clone)"|| oth.gameObject.name=="large_Drum(Clone)"|| oth.gameObject.name=="Bucket(Clone)"|| oth.gameObject.name=="CopCar(Clone)" || oth.gameObject.name=="Cone(Clone)" || oth.gameObject.name=="Container_Blue(Clone)") {
				
				// The z coordinate takes the parent's, and this reads parent before the null check
				// below.
				Vector3 m_position = new Vector3(oth.gameObject.transform.position.x, oth.gameObject.transform.position.y, oth.gameObject.transform.parent.position.z);
			

				if (oth.gameObject.transform.parent != null )
				{
					if(((oth.gameObject.tag != "bomb" && oth.gameObject.tag != "Coin")  || oth.gameObject.tag != "obstacle"  ) && (Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.MagicTimeFreeze] as PowerUpMagicFreeze).IsBreakableTimeFreeze){
						// Debris is spawned unrotated at the object's x and y and its parent's z,
						// then placed under PlayGridAll of the road manager's enter object.
						GameObject go= Instantiate(midHurdleDestroyed,m_position,Quaternion.Euler(0,0,0)) as GameObject;
						go.transform.parent = roadMan.enter.transform.Find("PlayGridAll");
						go.SetActive(true);
					
						// The original object is destroyed after its debris is in place.
						Destroy(oth.gameObject);
					}
				}
			}

			else if (oth.gameObject.name=="WoodenBarrels(Clone)"|| oth.gameObject.name=="CardBoardBox(Clone)"|| oth.gameObject.name=="Police_Barrial(Clone)"|| oth.gameObject.name=="Highway_signalpost(Clone)" || oth.gameObject.name=="Highway_signalpoll1(Clone)") {
				// Barrels, boxes and signposts get the top-hurdle debris, except when tagged
				// obstacle.
				Vector3 m_position = new Vector3(oth.gameObject.transform.position.x, oth.gameObject.transform.position.y, oth.gameObject.transform.parent.position.z);

			
				if (oth.gameObject.transform.parent != null)
				{
					if(oth.gameObject.tag != "obstacle" && (Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.MagicTimeFreeze] as PowerUpMagicFreeze).IsBreakableTimeFreeze){
						GameObject go= Instantiate(topHurdleDestroyed,m_position,Quaternion.Euler(0,0,0)) as GameObject;
						go.transform.parent = roadMan.enter.transform.Find("PlayGridAll");
						go.SetActive(true);
						Destroy(oth.gameObject);
					}
				}
				
			}

			else if (oth.gameObject.name=="Hurdle_Low (1)"  || oth.gameObject.name=="City_Workers_Hoardings(Clone)" || oth.gameObject.name=="City_Workers_Hoardings2(Clone)" || oth.gameObject.name=="City_Workers_Hoardings1(Clone)"|| oth.gameObject.name=="Illegal_Turn_(Clone)" || oth.gameObject.name=="ColoredWall_Blue"|| oth.gameObject.name=="Military_Truck(Clone)" || oth.gameObject.name=="Military_Truck1(Clone)" || oth.gameObject.name=="Military_Truck3(Clone)") {
				// Hoardings, walls and trucks get the low-hurdle debris prefab.
				Vector3 m_position = new Vector3(oth.gameObject.transform.position.x, oth.gameObject.transform.position.y, oth.gameObject.transform.parent.position.z);
			
				if (oth.gameObject.transform.parent != null)
				{
					if(oth.gameObject.tag != "obstacle" || (Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.MagicTimeFreeze] as PowerUpMagicFreeze).IsBreakableTimeFreeze){
						GameObject go= Instantiate(LowerHurdleDestroyed,m_position,Quaternion.Euler(0,0,0)) as GameObject;
						go.transform.parent = roadMan.enter.transform.Find("PlayGridAll");
						go.SetActive(true);
						Destroy(oth.gameObject);
					}
					}
				
			}

			else if(oth.gameObject.tag == "train"||oth.gameObject.tag =="tunnel"&&   !(droneScr.isinVehicle)){
				// && binds before ||, so this matches a train at any time, or a tunnel only when
				// the player is not in a vehicle.
				StartCoroutine(droneScr.Rampjum());
			}else if(oth.gameObject.tag == "tunnel" &&((Collider)oth.gameObject.GetComponent(typeof(Collider))).name=="railway_Tunnel"){
				StartCoroutine(droneScr.Rampjum());
			}
			else  if(oth.GetComponent<Collider>().tag == "Coin"){
				// During the freeze, coins trigger a short vibration and are destroyed.
				haptic.Instance.VibrateForAndroid(10.0f);
				Destroy(oth.gameObject);
			
			}

		}

		}

		public virtual void reset(){
		// Needs uiMan, which OnEnable sets, so it must run after OnEnable.
		droneScr = (droneScript)uiMan.drone.transform.root.GetComponent(typeof(droneScript));
		dronedum = uiMan.drone.transform.parent;
		hit = false;
	}
	public virtual void Main(){

	}
}
