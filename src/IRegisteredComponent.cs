/*
 * Requires implementers to return a System.Type from GetRegisteredComponentBaseClassType.
 */
using System;

public interface IRegisteredComponent
{
	Type GetRegisteredComponentBaseClassType();
}
