/*
 * Forwards article-name reads to ArticleNameHelper; the overload taking article numbers passes on
 * only those numbers, not the model it extends.
 */
using BELNOLIO.Adk.Models;
using BeltaVex.Helpers;
using System.Collections.Generic;

namespace BeltaVex.Extensions
{
	public static class ArticleNameExtension
	{
		public static List<ArticleNameLM> GetAll(this ArticleNames model) => ArticleNameHelper<ArticleNameLM>.Get(model);
		public static List<ArticleNameLM> GetAll(this ArticleNames model, string[] articlenumbers) => ArticleNameHelper<ArticleNameLM>.Get(articlenumbers);
	}
}
