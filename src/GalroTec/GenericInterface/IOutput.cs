/*
 * Output contracts: each Calculate variant returns a value, array, list or dictionary, and each
 * also has the ReadyToCalculate flag from IReadyToCalculate. ISampleSet exposes its samples as a
 * list.
 */
using System.Collections.Generic;

namespace GalroTec.GenericInterface
{
	public interface IReadyToCalculate
	{
		bool ReadyToCalculate { get; }
	}

	public interface IOutput_Value<T> : IReadyToCalculate
	{
		T Calculate();
	}
	public interface IOutput_Array<T> : IReadyToCalculate
	{
		T[] Calculate();
	}

	public interface IOutput_List<T> : IReadyToCalculate
	{
		List<T> Calculate();
	}

	public interface IOutput_Dictionary<T0, T1> : IReadyToCalculate
	{
		Dictionary<T0, T1> Calculate();
	}

	public interface ISampleSet<T>
	{
		List<T> SampleSet { get; }
	}
}
