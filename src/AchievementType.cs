/*
 * Kinds of achievement: one-time, per-session or accumulative tracking.
 */
using UnityEngine;

public enum AchievementType { One_time, Session, Accumulative }
