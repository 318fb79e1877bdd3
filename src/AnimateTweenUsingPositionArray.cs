using UnityEngine;
using System;

/// <summary>
/// Moves a panel between its positions: position 0 shows it on screen and 1 hides it.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour
{
	public Vector3[] positions;
	public float time = 0.5f;

	public void MoveToPostion(int index, bool useEstimatedTime, float delay, Action onComplete = null)
	{
		LeanTween.moveLocal(gameObject, positions[index], time).setDelay(delay).setUseEstimatedTime(useEstimatedTime).setOnComplete(onComplete);
	}
}
