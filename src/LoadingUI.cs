/*
 * Declares an empty component; attaching it adds no behaviour.
 */
using UnityEngine;

public class LoadingUI : MonoBehaviour
{
}
