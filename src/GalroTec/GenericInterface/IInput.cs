/*
 * Input contracts: objects accept single values, value pairs or time-stamped values, one call at a
 * time.
 */
using System;

namespace GalroTec.GenericInterface
{
	public interface IInput_Value<T>
	{
		void AddValue(T value);
	}

	public interface IInput_ValueValue<T0, T1>
	{
		void AddValue(T0 value0, T1 value1);
	}

	public interface IInput_TimeValue<T>
	{
		void AddTimeValue(DateTime dateTime, T value);
	}
}
