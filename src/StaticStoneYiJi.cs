/*
 * A pickup that adds nothing to PropsBase, so all behaviour comes from the base class.
 */
using UnityEngine;

public class StaticStoneYiJi : PropsBase
{
}
