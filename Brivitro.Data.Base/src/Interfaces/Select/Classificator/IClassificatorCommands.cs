/*
 * Declares the reads for classification: classificators, their rules, stats per custom field, mask
 * patterns and mask presence, mask existence checks, field titles, and an asynchronous query that
 * computes classifications. Every member accepts an optional DbTransaction defaulting to null.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.Classificator;

namespace Brivitro.Data.Base.Interfaces.Select.Classificator
{
    public interface IClassificatorCommands
    {
        List<ClassificatorDbDataModel> GetClassificators(DbTransaction transaction = null);

        List<ClassificationStats> GetClassificationStats(string customFieldFieldName, DbTransaction transaction = null);

        List<ClassificationRule> GetClassificationRules(int classificatorId, DbTransaction transaction = null);

        /// <summary>
        /// Takes no mask name, whereas GetClassificationMaskPatterns below filters by one; the
        /// presence pair is split the same way.
        /// </summary>
        List<ClassificationMaskPattern> GetClassificationMasksPatterns(DbTransaction transaction = null);

        List<ClassificationMaskPattern> GetClassificationMaskPatterns(string maskName, DbTransaction transaction = null);

        List<ClassificationMaskPresence> GetClassificationMasksPresence(DbTransaction transaction = null);

        List<ClassificationMaskPresence> GetClassificationMaskPresence(string maskName, DbTransaction transaction = null);

        bool CheckIfMaskExists(string maskName, DbTransaction transaction = null);

        /// <summary>
        /// Asynchronous, taking a CancellationToken and a parameterless progressAction; the
        /// transaction stays last and optional, so it must be named or given after the token and
        /// callback.
        /// </summary>
        Task<List<Classification>> GetClassifications(int classificatorId, IEnumerable<CustomField> fields,
            IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds, CancellationToken cancellationToken,
            System.Action progressAction, DbTransaction transaction = null);
        
        List<string> GetFieldsTitlesForClassification(DbTransaction transaction = null);
    }
}
