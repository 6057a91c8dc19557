/*
 * Adapters turn a tolerance-driven calculator into an integer count, and a static locator resolves
 * services from one shared Ninject kernel. Each adapter hands itself to a ToleranceBuilder<int>,
 * so building runs through its Calculate.
 */
using Common.Services;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    using Interfaces;

    namespace Implementations
    {
		internal sealed class CalculateListToleranceCounter<T> : Builders.ICalculate<int>
		{
			/// <summary>
			/// Wrapped calculator; the tolerance is passed to it unchanged.
			/// </summary>
			readonly Builders.ICalculate<IEnumerable<T>> calculator;

			internal CalculateListToleranceCounter(Builders.ICalculate<IEnumerable<T>> calculator)
			{
				this.calculator = calculator;
			}

			public IToleranceBuilder<int> InitializeToleranceBuilder()
			{
				return new Builders.ToleranceBuilder<int>(this);
			}

			public int Calculate(double tolerance)
			{
				// Counting walks the whole sequence: three items returned at tolerance 0.5 gives
				// 3.
				return calculator.Calculate(tolerance).Count();
			}
		}

		internal sealed class CalculateToleranceCounter<T> : Builders.ICalculate<int>
		{
			readonly Builders.ICalculate<T> calculator;

			internal CalculateToleranceCounter(Builders.ICalculate<T> calculator)
			{
				this.calculator = calculator;
			}

			public IToleranceBuilder<int> InitializeToleranceBuilder()
			{
				return new Builders.ToleranceBuilder<int>(this);
			}

			public int Calculate(double tolerance)
			{
				// A null result counts as 0 and any other result as 1; for a value-type T the
				// result is never null, so this returns 1.
				if (calculator.Calculate(tolerance) != null)
					return 1;

				return 0;
			}
		}
	}

	namespace InversionOfControl
	{
		namespace Base
		{
			using Ninject;

			public static class IoC
			{
				public static IUIManager UI
				{
					get { return Get<IUIManager>(); }
				}

				public static ILogger Logger
				{
					get { return Get<ILogger>(); }
				}

				public static T Get<T>() => Kernel.Get<T>();
				public static IEnumerable<T> GetAll<T>() => Kernel.GetAll<T>();
				/// <summary>
				/// Created once when the class is first used; bindings must be added here before
				/// UI, Logger or Get resolve anything.
				/// </summary>
				public static IKernel Kernel { get; } = new StandardKernel();
			}
		}
	}
}
