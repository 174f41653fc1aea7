/*
 * UI subclass with no members; UIGearbox switches it off on the first press.
 */
using UnityEngine;

public class UIGearboxTutorial : UI
{
}
