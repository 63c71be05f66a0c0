/*
 * Declares four achievement constants, numbered from zero in declaration order.
 */
using UnityEngine;
public enum AchivementEnums {
    timeAchiv,
    crashAchiv,
    completeAchiv,
    Achivement
}
