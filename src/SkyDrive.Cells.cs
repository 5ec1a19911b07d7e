using UnityEngine;

public partial class SkyDrive : MonoBehaviour {

	/// <summary>
	/// Lays one cell from the pool on the trail; the cells ride on the spawner as it scrolls.
	/// </summary>
	private void fillCoin(float x, float y, float z, float angle) {
		GameObject cell = obsManager.getFreeArkCell();
		if(cell) {
			cell.transform.parent = transform;
			cell.transform.localPosition = new Vector3(x, y, z);
			Vector3 euler = cell.transform.localEulerAngles;
			euler.y = angle;
			cell.transform.localEulerAngles = euler;
			cell.SetActive(true);
		}
	}
}
