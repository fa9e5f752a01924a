using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the particle effects of Prefabs: the crash where the tractor hit, the trails under their
/// holders.
/// </summary>
public static class EffectManager
{
	public static void PlayUnparentedEffect(GameObject effectPrefab, Vector3 position)
	{
		Object.Instantiate(effectPrefab, position, Quaternion.identity);
	}

	/// <summary>
	/// The copy goes under holder, at its place, after delay seconds. With autoDestroy it is removed
	/// once its particles are done; the trails pass false and stay until the brake removes them.
	/// </summary>
	public static void PlayEffect(GameObject effectPrefab, GameObject holder, float delay, bool autoDestroy)
	{
		Singleton<GameManager>.Instance.StartCoroutine(PlayEffectRoutine(effectPrefab, holder, delay, autoDestroy));
	}

	static IEnumerator PlayEffectRoutine(GameObject effectPrefab, GameObject holder, float delay, bool autoDestroy)
	{
		if(delay > 0)
		{
			yield return new WaitForSeconds(delay);
		}

		GameObject effect = Object.Instantiate(effectPrefab, holder.transform.position, holder.transform.rotation) as GameObject;
		effect.transform.parent = holder.transform;

		if(autoDestroy)
		{
			Object.Destroy(effect, effect.GetComponentInChildren<ParticleSystem>().duration);
		}
	}

	/// <summary>
	/// Whether holder still carries a copy of effectPrefab with its ParticleSystem.
	/// </summary>
	public static bool IsEffectPlaying(GameObject effectPrefab, GameObject holder)
	{
		foreach(Transform child in holder.transform)
		{
			if(child.name == effectPrefab.name + "(Clone)" && child.GetComponentInChildren<ParticleSystem>() != null)
			{
				return true;
			}
		}

		return false;
	}
}
