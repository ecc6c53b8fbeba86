/*
 * Attribute holding a field's title, description and category, either given directly or copied at
 * construction from annotations on a named property of another type; explicit values win over
 * copied ones.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace BELNOLIO.Adk.Attributes
{
	/// <summary>
	/// Marks a field as mappable, optionally taking category, title and description from another type's property
	/// </summary>
	internal class MappableFieldAttribute : Attribute
	{
		public Type InheritedFrom { get; set; }
		public string InheritedPropertyName { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Category { get; set; }

		public MappableFieldAttribute(Type source = null, string prop = null, string category = null, string title = null, string description = null)
		{
			InheritedFrom = source;
			InheritedPropertyName = prop;
			Category = category;

			// Copying runs only when both a source type and a non-blank property name are given;
			// only the first attribute of each kind is used, with Category taken from the type
			// itself and Title and Description from the property.
			if (source != null && !string.IsNullOrWhiteSpace(prop))
			{
				var categoryAttributes = source.GetCustomAttributes(typeof(CategoryAttribute), true);
				if (categoryAttributes != null && categoryAttributes.Length != 0)
				{
					Category = ((CategoryAttribute)categoryAttributes[0]).Category;
				}

				var displayAttributes = source.GetProperty(prop).GetCustomAttributes(typeof(DisplayAttribute), true);
				if (displayAttributes != null && displayAttributes.Length != 0)
				{
					Title = ((DisplayAttribute)displayAttributes[0]).Name;
				}

				var descriptionAttributes = source.GetProperty(prop).GetCustomAttributes(typeof(DescriptionAttribute), true);
				if (descriptionAttributes != null && descriptionAttributes.Length != 0)
				{
					Description = ((DescriptionAttribute)descriptionAttributes[0]).Description;
				}
			}

			// Non-blank explicit arguments are applied last so they override anything copied
			// above; a blank category that was passed in survives only if the source type has no
			// CategoryAttribute.
			if (!string.IsNullOrWhiteSpace(title))
			{
				Title = title;
			}
			if (!string.IsNullOrWhiteSpace(description))
			{
				Description = description;
			}
			if (!string.IsNullOrWhiteSpace(category))
			{
				Category = category;
			}
		}
	}
}
