/*
 * Stores a player's order queue, its length and active order.
 */
using UnityEngine;

public class PlayerOrder
{
	public const int kMaxOrder = 16;

	private OrderNode[] _orderQueue;

	private int _orderCount;

	public Player player;

	private OrderNode _currentOrder;
}
