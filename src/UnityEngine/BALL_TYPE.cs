/*
 * Lists the three kinds of delivery: a good ball, a no-ball and a wide.
 */
using UnityEngine;
namespace UnityEngine
{
	public enum BALL_TYPE
	{
		GOOD_BALL,
		NO_BALL,
		WIDE_BALL,
	};
}
