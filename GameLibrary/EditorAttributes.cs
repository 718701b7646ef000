/*
 * Declares attribute classes that carry only metadata: references to files and paths, to other
 * types' fields, to key types, plus key and description markers. Nothing here reads them; they act
 * only through code that inspects the types by reflection.
 */
using Microsoft.Xna.Framework;
using System;

namespace GameLibrary
{
	[AttributeUsage(
		AttributeTargets.Property |
		AttributeTargets.Field,
		AllowMultiple = true)
	] // multiuse attribute
	public class FieldReferenceAttribute : Attribute
	{
		public string File;
		public string Path;
	}

	[AttributeUsage(
		AttributeTargets.Class,
		AllowMultiple = true)
	] // multiuse attribute
	public class FieldReferenceToFieldAttribute : Attribute
	{
		public string TypeName;
		public string FieldName;
	}

	[AttributeUsage(
		AttributeTargets.Property |
		AttributeTargets.Field,
		AllowMultiple = true)
	] // multiuse attribute
	public class ReferenceToAttribute : Attribute
	{
		public Type ReferenceKeyType;
	}

	[AttributeUsage(
		AttributeTargets.Property |
		AttributeTargets.Field,
		AllowMultiple = false)
	]
	public class KeyAttribute : Attribute
	{
	}

	[AttributeUsage(
		AttributeTargets.Property |
		AttributeTargets.Field,
		AllowMultiple = false)
	]
	public class DescriptionAttribute : Attribute
	{
		/// <summary>
		/// Holds "HELP" when the attribute is applied without setting Text.
		/// </summary>
		public string Text = "HELP";
	}
}
