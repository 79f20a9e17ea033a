/*
 * Empty marker attribute that can be placed on classes, fields and properties.
 */
using System;

namespace LitJson
{
	[AttributeUsage (AttributeTargets.Class        |
	                 AttributeTargets.Field        |
	                 AttributeTargets.Property)]
	public class IgnoreAttribute : Attribute
	{
	}
}
