/*
 * Names the two store markets a rating prompt can target.
 */
using UnityEngine;

public enum UniRateMarketType
{
    GooglePlay,
    AmazonAppstore
}
