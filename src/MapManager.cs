/*
 * Awake points the static Instance at the newest MapManager, and AddEntrance appends blocks,
 * keeping their order and any duplicates.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapManager : MonoBehaviour
{
    public static MapManager Instance;

    public List<Block> Entrances = new List<Block>();

    void Awake()
    {
        Instance = this;
    }

    public void AddEntrance(Block block)
    {
        Entrances.Add(block);
    }
}
