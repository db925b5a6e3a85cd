/*
 * Declares no members; all behaviour comes from MonoBehaviourEventDispatcher and the IInitialize
 * contract.
 */
using UnityEngine;
using Generic.Events;

public class BaseGameUIManager : MonoBehaviourEventDispatcher, IInitialize {
}
