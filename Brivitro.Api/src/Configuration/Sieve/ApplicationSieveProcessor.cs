/*
 * A Sieve processor whose filter and sort names come from the ISieveConfiguration classes in this
 * API assembly, not from attributes on the models. Adding a configuration class to this assembly
 * is enough for the scan to pick it up.
 */
using Brivitro.Api.Configuration.Sieve.ModelConfigurations;
using Microsoft.Extensions.Options;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve
{
    public class ApplicationSieveProcessor : SieveProcessor
    {
        public ApplicationSieveProcessor(
            IOptions<SieveOptions> options,
            ISieveCustomSortMethods customSortMethods,
            ISieveCustomFilterMethods customFilterMethods)
            : base(options, customSortMethods, customFilterMethods)
        {
        }

        protected override SievePropertyMapper MapProperties(SievePropertyMapper mapper)
        {
            return mapper.ApplyConfigurationsFromAssembly(
                typeof(ApplicationSieveProcessor).Assembly);
        }
    }
}
