// Stand-in for the audio toolkit's RegisteredComponent base class.
using System;
using UnityEngine;

public abstract class RegisteredComponent : MonoBehaviour, IRegisteredComponent
{
	public abstract Type GetRegisteredComponentBaseClassType();
}
