// Stands for the social service's in-run overlay of friends' pictures beside the player's score.
using UnityEngine;

public class InGameFriendImage : MonoBehaviour
{
	public int myScore;
}
