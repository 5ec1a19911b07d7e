/*
 * Picks one of six tree kinds at random whenever the object is enabled, takes a free one from the
 * obstacle pool found in Awake, and parents it at this object's origin with uniform scale
 * treeScale.
 */
using UnityEngine;
[System.Serializable]
public class TreeGenerate : MonoBehaviour {
	
	GameObject tree;
	
	obstacleManager obstaclePool;
	public float treeScale;
	int rand;
	
	string treeName;
	
	public bool instantiated;
	
	
	public virtual void Awake (){
	obstaclePool = (obstacleManager)GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
	}
	
	public virtual void OnEnable (){
	// Integer Random.Range excludes its upper bound, so rand is 1 to 6 and a case always matches.
	rand = Random.Range(1,7);
	switch (rand){
	
		case 1:
			tree = obstaclePool.getFreeTree1();
			break;
		case 2:
		tree = obstaclePool.getFreeTree2();
			break;
		case 3:
		tree = obstaclePool.getFreeTree3();
			break;
		case 4:
			tree = obstaclePool.getFreeTree4();
			break;
		case 5:
		tree= obstaclePool.getFreeTree5();
			break;
		case 6:
		tree = obstaclePool.getFreeTree6();
			break;
			
			
		}
		

	// A null means the pool had no free tree of that kind, so nothing is placed.
	if (tree)
	{
    instantiated = true;
	tree.transform.parent = transform;
	tree.transform.localPosition = new Vector3(0f, 0f, 0f);
	tree.transform.localScale = new Vector3(treeScale, treeScale,treeScale);
	tree.SetActive(true);
	}
	
	
	
	}
}
