/*
 * An empty component that marks a GameObject as a block.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
}
