/*
 * When a collider tagged VEHICLE enters this trigger, stops acceleration, freezes that vehicle's
 * rigidbody, increments the level and pushes the victory state; other tags are ignored.
 */
using UnityEngine;

public class GoalArea : MonoBehaviour 
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "VEHICLE")
        {
            //detener aceleracion
            Singleton<GameManager>.Instance.accelerating = false;

            //matar al carro
            other.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            Singleton<GameManager>.Instance.IncrementLevel();

            //hacer el win
            Singleton<GameManager>.Instance.stateManager.PushState(Singleton<GameManager>.Instance.gameStates.victory);

        }
    }
}
