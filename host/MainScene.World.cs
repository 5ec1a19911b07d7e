using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>Camera, sky, shadow, the chasing cop, crash and selection models, and the helpers.</summary>
	public sealed partial class MainScene
	{
		void World()
		{
			GameObject cam = B.Obj("Main Camera", 0f, 20f, -20f);
			cam.tag = "MainCamera";
			B.Add<Camera>("Main Camera");
			gameCam gc = B.Add<gameCam>("Main Camera");
			gc.uiMan = UiManager;
			// UiManager samples the intro clip at 0 and gameCam plays it when a run starts.
			B.Add<Animation>("Main Camera").clip = new AnimationClip();

			// The sky turns with the road's bend (SkyBoxSphere); UiManager switches the holder.
			SkyBoxSphere sky = B.Add<SkyBoxSphere>("SkyBox/SkyBoxSphere");
			sky.roadman = RoadManager;
			sky.mat = Mat();

			B.Add<shadow>("BlobShadowProjector");

			// The chasing cop: enemyDrones on EnemyDrones, the cop rig's Animator (UiManager and
			// droneScript.chasingCop) below it, and the riders' and bike's animators.
			B.Obj("Enemy", 0f, Inspector.World.RoadSurfaceY, 0f);
			enemyDrones cop = B.Add<enemyDrones>("Enemy/EnemyDrones");
			cop.uiMan = UiManager;
			cop.parentAnimator = B.Add<Animator>("Enemy/EnemyDrones/CopRig");
			cop.thinCopAnimator = B.Add<Animator>("Enemy/EnemyDrones/CopRig/ThinCop");
			cop.fatCopAnimator = B.Add<Animator>("Enemy/EnemyDrones/CopRig/FatCop");
			cop.copBike = B.Add<Animator>("Enemy/EnemyDrones/CopRig/CopBike");

			for (int i = 1; i <= 5; i++)
			{
				B.Off("DummyDrones/DummyDrone" + i);
				B.Add<Rigidbody>("DummyDrones/DummyDrone" + i);
			}
			for (int i = 1; i <= Inspector.Ui.Characters; i++)
			{
				B.Off("CrashCharacters/Crash_" + i);
				B.Off(SelectionCharacters + i);
			}
			for (int i = 1; i <= Inspector.Ui.Vehicles; i++) B.Off(SelectionVehicles + i);
			for (int i = 1; i <= Inspector.Ui.Helmets; i++) B.Off(SelectionHelmets + i);
			B.Off("SelectionCamera");
			B.Off("ProfileSelectionCamera");
			B.Off("ScoreBoardCamera");

			// Sky coins laid during sky drive and head start.
			B.Add<SkyDrive>("SkyDrive");

			PowerupMeterManager meters = B.Add<PowerupMeterManager>("PowerupMeters");
			meters.meterShield = B.At("GameScreen/Panel/MeterShield");
			meters.meterMagnet = B.At("GameScreen/Panel/MeterMagnet");
		}
	}
}
