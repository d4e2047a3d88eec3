/*
 * Contract for objects the player can hit or step on; each method returns an int.
 */
using UnityEngine;

internal interface Collisionable {
    int Impact();
    int Steped();
}
