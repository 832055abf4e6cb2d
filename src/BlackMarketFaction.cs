/*
 * The two black market factions, GoldenScale and ShadowCorps.
 */
using UnityEngine;

public enum BlackMarketFaction { GoldenScale, ShadowCorps }
