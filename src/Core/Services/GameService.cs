/*
 * Empty service class with only a parameterless constructor and no state.
 */
using UnityEngine;

namespace Core.Services
{
	public class GameService
	{
		public GameService()
		{
			
		}
	}
}
