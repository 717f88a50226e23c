using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;

namespace Brivitro.Helpers.Extensions
{
    public static class RuleBuilderExtensions
    {
        /// <summary>
        /// Fails when two elements of the collection give the same key; a null collection passes (NotNull checks that).
        /// </summary>
        public static IRuleBuilderOptions<T, IEnumerable<TElement>> Unique<T, TElement, TKey>(
            this IRuleBuilder<T, IEnumerable<TElement>> ruleBuilder, Func<TElement, TKey> keySelector)
        {
            return ruleBuilder
                .Must(items => items == null || items.Select(keySelector).Distinct().Count() == items.Count())
                .WithMessage("'{PropertyName}' must not contain repeated values.");
        }
    }
}
