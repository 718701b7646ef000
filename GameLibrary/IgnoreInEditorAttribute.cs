/*
 * Declares an empty marker attribute that carries no data.
 */
namespace GameLibrary
{
	using System;

	public class IgnoreInEditorAttribute : Attribute
	{
	}
}
