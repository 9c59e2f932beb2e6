/*
 * Supplies product-specific licensing values to the ActivationManager base class: a product ID,
 * server address and server password, each read through MemoryPatcher.DecryptString, plus a
 * seven-day trial length. Instance lazily creates one shared object and reuses it.
 */
using System.Windows.Forms;
using SoltaLor.MelneNor;
using System.Runtime.CompilerServices;

namespace FBLimiter.Helpers
{
	public class FBLimiterActivator : ActivationManager
	{
		/// <summary>
		/// Stays null until Instance is first read.
		/// </summary>
		private static FBLimiterActivator instance;

		public static FBLimiterActivator Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (instance == null)
				{
					instance = new FBLimiterActivator();
				}
				return instance;
			}
		}

		protected override string ProductID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return MemoryPatching.MemoryPatcher.DecryptString(15648);
			}
		}

		protected override string ServerAddress
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return MemoryPatching.MemoryPatcher.DecryptString(15654);
			}
		}

		protected override string ServerPassword
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return MemoryPatching.MemoryPatcher.DecryptString(15798);
			}
		}

		protected override int ProductTrialDaysCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Trial length in days reported to the base class.
				return 7;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FBLimiterActivator()
		{
		}
	}
}
