/*
 * Declares the write operations for classification: updating a classification's five field slots,
 * and inserting, updating, deleting and saving classification masks and classificators together
 * with their rules. Each member accepts an optional DbTransaction that defaults to null. The
 * update methods receive separate insert, update and delete sets, so the caller has to split the
 * changes before calling.
 */
using Brivitro.Model.Data.Classificator;
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Classificator
{
	public interface IClassificatorCommands
    {
        /// <summary>
        /// Each of the five field ids is nullable, so any slot can be passed as null.
        /// </summary>
        void UpdateClassification(int classificationId,
                                  int? field1Id,
                                  int? field2Id,
                                  int? field3Id,
                                  int? field4Id,
                                  int? field5Id,
                                  DbTransaction transaction = null);

        void InsertClassificationMask(IClassificationMaskPattern[] maskPatterns,
                                             IClassificationRule[] rulesToInsert,
                                             DbTransaction transaction = null);
        void DeleteClassificationMask(string maskName, DbTransaction transaction = null);
        
        void SaveClassificationMasksPresence(string[] masksToDelete, IClassificationRule[] rulesToInsert,
                                             Tuple<string, int[]>[] rulesToDelete, DbTransaction transaction = null);

        void DeleteClassificator(int classificatorId, int[] rulesToDelete, DbTransaction transaction = null);

        void SaveClassificator(IClassificatorModel classificatorModel, IClassificationRule[] rules,
                                           DbTransaction transaction = null);
        
        void UpdateClassificator(IClassificatorModel classificatorModel,
                                           IClassificationRule[] rulesToInsert, IClassificationRule[] rulesToUpdate, int[] rulesToDelete,
                                           DbTransaction transaction = null);
        /// <summary>
        /// Carries both the original and the new mask name. Patterns to delete are passed as int
        /// ids, while patterns to insert or update are passed as full objects.
        /// </summary>
        void UpdateClassificationMask(string originalMaskName, string newMaskName, IClassificationMaskPattern[] maskPatternsToInsert,
                                        int[] maskPatternsToDelete, IClassificationMaskPattern[] maskPatternsToUpdate,
                                        IClassificationRule[] rulesToInsert, int[] rulesToDelete, DbTransaction transaction = null);
    }
}
