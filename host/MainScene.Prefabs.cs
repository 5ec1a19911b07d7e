using UnityEngine;

namespace Host
{
	/// <summary>
	/// The pool templates (prefabs) of obstacleManager and PowerUpManager, under the inactive
	/// holder "Prefabs" (prefab assets are not in a scene, so switching one on runs nothing).
	/// Each has the BaseObstacle kind obstacleManager and the placing code cast it to, the
	/// children the scripts look up, and a box with the tag collision.cs checks. Pivots sit on
	/// the road; boxes stand on it.
	/// </summary>
	public sealed partial class MainScene
	{
		const string PrefabsPath = "Prefabs";

		static Vector3 Standing(Vector3 size) => new Vector3(0f, size.y / 2f, 0f);

		void Prefabs()
		{
			B.Off(PrefabsPath);
			obstacleManager p = Pools;

			// Traffic that ObstacleContainer and the Tutorial*_populate scripts cast to WorkerDrone.
			p.enemyDrone = Worker("EnemyDrone", Inspector.Obstacles.Car);
			p.doubleDeckerBus = Worker("DoubleDeckerBus", Inspector.Obstacles.Bus);
			p.car = Worker("Car", Inspector.Obstacles.Car);
			p.indica = Worker("Indica", Inspector.Obstacles.Car);
			p.suv = Worker("Suv", Inspector.Obstacles.Car);
			p.auto = Worker("Auto", Inspector.Obstacles.Car);

			// Lorries (cast to Lorry): a trailer with goods on it.
			p.lorry = LorryTemplate("Lorry");
			p.lorry_01 = LorryTemplate("Lorry_01");

			// Crossing traffic: the horizontal lorry is cast to TruckHorizontal; the bus and the
			// car cross with the BusHorizontal/LorryHorizontal scripts.
			string path = Prefab("LorryHorizontal");
			TruckHorizontal truck = B.Add<TruckHorizontal>(path);
			B.Box(path, Standing(Inspector.Obstacles.Lorry), Inspector.Obstacles.Lorry, "obstacle").isTrigger = true;
			truck.obstacle = B.Obj(path + "/Body");
			B.Add<Animator>(path + "/worker_Drone");
			truck.trailer = B.Off(path + "/Trailer");
			truck.goods = B.Off(path + "/Trailer/Goods");
			truck.sC = Sound;
			p.lorryHorizontal = B.At(path);

			path = Prefab("BusHorizontal");
			BusHorizontal bus = B.Add<BusHorizontal>(path);
			B.Box(path, Standing(Inspector.Obstacles.Bus), Inspector.Obstacles.Bus, "obstacle").isTrigger = true;
			bus.obstacle = B.Obj(path + "/Body");
			B.Add<Animator>(path + "/worker_Drone");
			bus.sC = Sound;
			p.busHorizontal = B.At(path);

			path = Prefab("CarHorizontal");
			LorryHorizontal crossingCar = B.Add<LorryHorizontal>(path);
			B.Box(path, Standing(Inspector.Obstacles.Car), Inspector.Obstacles.Car, "obstacle").isTrigger = true;
			crossingCar.obstacle = B.Obj(path + "/Body");
			crossingCar.sC = Sound;
			p.carHorizontal = B.At(path);

			// Barriers: the barricade (slid under when ducking), the police officer ("Cop", cast to
			// Obstacle by collision and CopCollider), the pothole, the cow; the dog stands aside.
			path = Prefab("Barricade");
			Barricade barricade = B.Add<Barricade>(path);
			B.Box(path, Standing(Inspector.Obstacles.Barricade), Inspector.Obstacles.Barricade, "Barricade").isTrigger = true;
			barricade.anim = B.Add<Animator>(path);
			barricade.distanceForDestroy = Inspector.Obstacles.BarricadeDestroyZ;
			p.barricade = B.At(path);

			p.policeOfficer = Barrier("PoliceOfficer", Inspector.Obstacles.Person, "Cop");
			p.potHole = Barrier("PotHole", Inspector.Obstacles.PotHole, "obstacle");

			path = Prefab("Cow");
			Cow cow = B.Add<Cow>(path);
			B.Box(path, Standing(Inspector.Obstacles.Cow), Inspector.Obstacles.Cow, "obstacle").isTrigger = true;
			cow.anim = B.Add<Animator>(path);
			cow.distanceForDestroy = Inspector.Obstacles.CowDestroyZ;
			p.cow = B.At(path);

			path = Prefab("Dog");
			B.Add<Dog>(path).anim = B.Add<Animator>(path);
			p.dog = B.At(path);

			// The traffic signal across the road: Junction reads its box depth; tagged "road" so
			// driving through it is no hit.
			path = Prefab("Junction");
			B.Add<Junction>(path);
			B.Box(path, Standing(Inspector.Obstacles.Junction), Inspector.Obstacles.Junction, "road").isTrigger = true;
			p.junction = B.At(path);

			// Energy cell, heart (collected by distance, not by trigger) and the level container.
			path = Prefab("ArkCell");
			ArkCellScript cell = B.Add<ArkCellScript>(path);
			cell.shadow = B.Off(path + "/Shadow");
			cell.coinCollectedFX = B.At(DummyPath + "/CoinCollectFX");
			p.arkCell = B.At(path);

			path = Prefab("Heart");
			Heart heart = B.Add<Heart>(path);
			heart.shadow = B.Off(path + "/Shadow");
			heart.coinCollectedFX = B.At(DummyPath + "/CoinCollectFX");
			p.heart = B.At(path);

			p.obstacleContainer = B.Obj(Prefab("ObstacleContainer"));
			B.Add<ObstacleContainer>(Prefab("ObstacleContainer"));

			// Buildings beside the road; their "TreeLocation" children each hold one pooled tree.
			p.building_01 = BuildingTemplate("Building_01");
			p.shoppingMall = BuildingTemplate("ShoppingMall");
			p.fuelStation = BuildingTemplate("FuelStation");
			p.park = BuildingTemplate("Park");
			p.residentialBuilding = BuildingTemplate("ResidentialBuilding");
			p.shop = BuildingTemplate("Shop");
			p.stall_01 = BuildingTemplate("Stall_01");
			p.policeStation = BuildingTemplate("PoliceStation");
			p.hospital = BuildingTemplate("Hospital");

			p.tree1 = Plain<tree>("Tree1");
			p.tree2 = Plain<tree>("Tree2");
			p.tree3 = Plain<tree>("Tree3");
			p.tree4 = Plain<tree>("Tree4");
			p.tree5 = Plain<tree>("Tree5");
			p.tree6 = Plain<tree>("Tree6");
			p.lampPost = Plain<BaseObstacle>("LampPost");
			p.transformer = Plain<BaseObstacle>("Transformer");

			// Sky drive: the ramp ("ramp" starts Rampjum), the curved rise and end, the straight
			// patches (their surfaces are ground on the road layer) and the pillars under them.
			path = Prefab("Ramp");
			B.Add<RampScript>(path);
			B.Box(path, Inspector.Obstacles.RampCenter, Inspector.Obstacles.Ramp, "ramp").isTrigger = true;
			p.ramp = B.At(path);
			p.skyDriveRoadPatch = SkyPatch("SkyDriveRoadPatch", "road");
			p.skyDriveCurvedRoadPatch = SkyPatch("SkyDriveCurvedRoadPatch", "skydriveRamp");
			p.skyDriveCurvedRoadPatchEnd = SkyPatch("SkyDriveCurvedRoadPatchEnd", "skydriveRamp");
			// Patches and pillars carry Building, the scenery script that frees itself once passed
			// and on the container's "destroy" (a plain BaseObstacle has no receiver, so they would
			// stay under the container and come back with it when it is reused).
			p.skyDrivePillar = Plain<Building>("SkyDrivePillar");
			p.skyDrivePillar.GetComponent<Building>().distanceForDestroy = Inspector.Obstacles.BuildingDestroyZ;

			// Debris of obstacles broken in a breakable time freeze (collision).
			B.Obj(Prefab("TopHurdleDestroyed"));
			B.Obj(Prefab("MidHurdleDestroyed"));
			B.Obj(Prefab("LowerHurdleDestroyed"));
		}

		// PowerUpManager.pickups: the pickups ObstacleContainer places ("POW"), besides hearts.
		void Pickups()
		{
			string path = Prefab("Magnet");
			magnetScript magnet = B.Add<magnetScript>(path);
			magnet.sC = Sound;
			magnet.mageffect = B.Obj(path + "/Effect");

			// The 2x pickup is placed as a container child, so it is pooled like the others.
			path = Prefab("TwoXMultiplier");
			B.Add<PooledPickup>(path);
			multiplier twoX = B.Add<multiplier>(path);
			twoX.sC = Sound;
			twoX.multiplierText = B.Obj(path + "/Text");
			twoX.powerupCollectFX = B.At(DummyPath + "/PowerupCollectFX");

			path = Prefab("MysteryBox");
			MysteryBoxCollectable box = B.Add<MysteryBoxCollectable>(path);
			box.shadow = B.Off(path + "/Shadow");
			box.coinCollectedFX = B.At(DummyPath + "/CoinCollectFX");

			Core.Singleton<PowerUpManager>.Instance.pickups = new[] { B.At(Prefab("Magnet")), B.At(Prefab("TwoXMultiplier")), B.At(Prefab("MysteryBox")) };
		}

		static string Prefab(string name) => PrefabsPath + "/" + name;

		GameObject Plain<T>(string name) where T : BaseObstacle
		{
			B.Add<T>(Prefab(name));
			return B.At(Prefab(name));
		}

		GameObject Worker(string name, Vector3 size)
		{
			string path = Prefab(name);
			WorkerDrone w = B.Add<WorkerDrone>(path);
			B.Box(path, Standing(size), size, "obstacle").isTrigger = true;
			w.anim = B.Add<Animator>(path);
			w.sC = Sound;
			w.WDrone = B.Obj(path + "/Body");
			return B.At(path);
		}

		GameObject LorryTemplate(string name)
		{
			string path = Prefab(name);
			Lorry l = B.Add<Lorry>(path);
			B.Box(path, Standing(Inspector.Obstacles.Lorry), Inspector.Obstacles.Lorry, "obstacle").isTrigger = true;
			l.anim = B.Add<Animator>(path);
			l.sC = Sound;
			l.WDrone = B.Obj(path + "/Body");
			l.trailer = B.Off(path + "/Trailer");
			l.goods = B.Off(path + "/Trailer/Goods");
			return B.At(path);
		}

		GameObject Barrier(string name, Vector3 size, string tag)
		{
			string path = Prefab(name);
			Obstacle b = B.Add<Obstacle>(path);
			B.Box(path, Standing(size), size, tag).isTrigger = true;
			b.Anim = B.Add<Animator>(path);
			b.sC = Sound;
			b.obstacle = B.Obj(path + "/Body");
			return B.At(path);
		}

		GameObject BuildingTemplate(string name)
		{
			string path = Prefab(name);
			B.Add<Building>(path).distanceForDestroy = Inspector.Obstacles.BuildingDestroyZ;
			B.Obj(path + "/TreeLocation").tag = "TreeLocation";
			B.Add<TreeGenerate>(path + "/TreeLocation").treeScale = Inspector.Roads.TreeScale;
			return B.At(path);
		}

		GameObject SkyPatch(string name, string tag)
		{
			string path = Prefab(name);
			B.Add<Building>(path).distanceForDestroy = Inspector.Obstacles.BuildingDestroyZ;
			float length = Inspector.Obstacles.SkyPatchLength;
			B.Box(path + "/Surface", new Vector3(0f, -0.5f, length / 2f), new Vector3(2 * Inspector.World.LaneWidth + 10f, 1f, length), tag, Inspector.World.RoadLayer);
			return B.At(path);
		}
	}

	/// <summary>
	/// The pooled part of the scene's 2x pickup, beside its `multiplier`: ObstacleContainer frees
	/// its children as BaseObstacles by sending "destroy", which returns the pickup to its pool.
	/// </summary>
	public sealed class PooledPickup : BaseObstacle
	{
		public void destroy() => free();
	}
}
