// Stand-in for Creatio's Terrasoft.Core.DI.
using System;

namespace Terrasoft.Core.DI
{
	public static class CoreApiContainer
	{
		public static object Resolve(Type type)
		{
			return Activator.CreateInstance(type);
		}
	}
}
