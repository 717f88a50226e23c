/*
 * Writes classificators, their classification rules and named mask patterns through commands that
 * GetCommand builds for the calling method. Each command gets named parameters and runs with
 * ExecuteNonQueryManaged. Public methods bundle several private steps into one RunTransactionally
 * call, so every step receives the same internalTransaction. The private plural helpers fan an
 * array out to a per-item method through the RunTransactionally overload that takes a delegate and
 * items. Insert helpers write the new identity back onto the model object passed in, and audit
 * columns take the user name from LoginStrategy on each write.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Classificator;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Classificator;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Classificator;

/// <summary>
/// ConnectionType must be a DbConnection with a parameterless constructor and is handed on to
/// CommandsBase. Every method here takes an optional DbTransaction that defaults to null.
/// </summary>
public class ClassificatorCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IClassificatorCommands
    where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// The base receives the configuration and the fixed section name "Manipulation.Classificator".
    /// </summary>
    public ClassificatorCommandsBase(ConfigurationDataBase configurationData, string connectionString)
        : base(configurationData, "Manipulation.Classificator")
    {
    }

    /// <summary>
    /// Sets the five custom field ids of one classification row, keyed by classificationId, in a
    /// single command on the given transaction rather than inside a RunTransactionally wrapper. The
    /// nullable ids are handed to AddParameter unchanged.
    /// </summary>
    public void UpdateClassification(int classificationId, int? field1Id, int? field2Id, int? field3Id,
        int? field4Id, int? field5Id, DbTransaction transaction = null)
    {
        // GetCurrentMethod is called directly in the method body here, so it yields
        // UpdateClassification itself, and GetCommand receives that MethodBase together with the
        // transaction.
        DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("classificator_id", classificationId)
            .AddParameter("custom_field_1_id", field1Id)
            .AddParameter("custom_field_2_id", field2Id)
            .AddParameter("custom_field_3_id", field3Id)
            .AddParameter("custom_field_4_id", field4Id)
            .AddParameter("custom_field_5_id", field5Id)
            .AddParameter("modified_by", LoginStrategy.GetUserName());

        command.ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Patterns are listed before rules, and both steps share internalTransaction. Either array may
    /// be null or empty, since InsertMaskPatterns and InsertRules return at once in that case.
    /// </summary>
    public void InsertClassificationMask(IClassificationMaskPattern[] maskPatterns, IClassificationRule[] rulesToInsert
        , DbTransaction transaction = null)
    {
        RunTransactionally(internalTransaction =>
        {
            RunTransactionally(internalTransaction, new ActionData<IClassificationMaskPattern[]>(InsertMaskPatterns,
                    maskPatterns),
                new ActionData<IClassificationRule[]>(InsertRules, rulesToInsert));
        }, transaction);
    }

    /// <summary>
    /// Six steps run in this order: rename, insert patterns, delete patterns by id, update
    /// patterns, insert rules, delete rules. The rule deletion is keyed by newMaskName, not
    /// originalMaskName. Example: originalMaskName "A", newMaskName "B" and rulesToDelete [3, 7]
    /// give one rename command and two rule deletions, for ("B", 3) and ("B", 7).
    /// </summary>
    public void UpdateClassificationMask(string originalMaskName, string newMaskName
        , IClassificationMaskPattern[] maskPatternsToInsert, int[] maskPatternsToDelete
        , IClassificationMaskPattern[] maskPatternsToUpdate
        , IClassificationRule[] rulesToInsert, int[] rulesToDelete
        , DbTransaction transaction = null)
    {
        RunTransactionally(internalTransaction =>
        {
            RunTransactionally(internalTransaction,
                new ActionDataWithCommonParam<string, string>(UpdateMaskName, originalMaskName, newMaskName),
                new ActionData<IClassificationMaskPattern[]>(InsertMaskPatterns, maskPatternsToInsert),
                new ActionData<int[]>(DeleteMaskPatternsByIds, maskPatternsToDelete),
                new ActionData<IClassificationMaskPattern[]>(UpdateMaskPatterns, maskPatternsToUpdate),
                new ActionData<IClassificationRule[]>(InsertRules, rulesToInsert),
                new ActionData<Tuple<string, int[]>>(DeleteRulesByMaskNameAndClassificatorIds,
                    new Tuple<string, int[]>(newMaskName, rulesToDelete)));
        }, transaction);
    }

    /// <summary>
    /// Deletes whole masks (patterns and rules) by name, then inserts new rules, then deletes
    /// individual rules per mask name and classificator id, all under one internalTransaction.
    /// </summary>
    public void SaveClassificationMasksPresence(string[] masksToDelete, IClassificationRule[] rulesToInsert
        , Tuple<string, int[]>[] rulesToDelete, DbTransaction transaction = null)
    {
        RunTransactionally(internalTransaction =>
        {
            RunTransactionally(internalTransaction, new ActionData<string[]>(DeleteMasks, masksToDelete),
                new ActionData<IClassificationRule[]>(InsertRules, rulesToInsert),
                new ActionData<Tuple<string, int[]>[]>(DeleteRulesByMaskNameAndClassificatorIds, rulesToDelete));
        }, transaction);
    }

    /// <summary>
    /// Deletes the patterns, then the rules, for one mask name, with both commands sharing the
    /// transaction that the lambda receives.
    /// </summary>
    public void DeleteClassificationMask(string maskName, DbTransaction transaction = null)
    {
        RunTransactionally(internalTransaction =>
        {
            DeleteMaskPatternsByMaskName(maskName, internalTransaction);
            DeleteRulesByMaskName(maskName, internalTransaction);
        }, transaction);
    }

    private void InsertMaskPattern(IClassificationMaskPattern maskPattern, DbTransaction transaction = null)
    {
        // Captured outside the lambda because GetCurrentMethod called inside it would return the
        // lambda's own method rather than InsertMaskPattern, and GetCommand needs the outer
        // method.
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("mask_name", maskPattern.MaskName)
                .AddParameter("pattern", maskPattern.Mask)
                .AddParameter("data_types", maskPattern.DataTypes)
                .AddParameter("is_column", maskPattern.IsColumn)
                .AddParameter("is_title", maskPattern.IsTitle)
                .AddParameter("is_description", maskPattern.IsDescription)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
            // Reads the ClassificatorMasks identity on the same internalTransaction right after
            // the insert and stores it on maskPattern. For example, GetIdentity returning 42 sets
            // Id to 42, and returning null sets Id to 0.
            maskPattern.Id = GetIdentity(internalTransaction, ClassificatorMasks.ObjectName) ?? 0;
        }
        , transaction);
    }

    /// <summary>
    /// A null or empty array returns without calling RunTransactionally, so no command is built.
    /// Otherwise each item goes to InsertMaskPattern with the shared transaction.
    /// </summary>
    private void InsertMaskPatterns(IClassificationMaskPattern[] items, DbTransaction transaction = null)
    {
        if (items == null || !items.Any())
        {
            return;
        }
        RunTransactionally(InsertMaskPattern, items, transaction);
    }

    /// <summary>
    /// All mask patterns for every name are deleted first, then all rules for every name, instead
    /// of alternating per name. For ["X", "Y"], both pattern deletions run before either rule
    /// deletion.
    /// </summary>
    private void DeleteMasks(string[] maskNames, DbTransaction transaction = null)
    {
        if (maskNames == null || !maskNames.Any())
        {
            return;
        }
        RunTransactionally(internalTransaction =>
        {
            DeleteMaskPatternsByMaskNames(maskNames, internalTransaction);
            DeleteRulesByMaskNames(maskNames, internalTransaction);
        }, transaction);
    }

    /// <summary>
    /// One command removes the patterns matching maskName. It uses the given transaction as it is
    /// and has no RunTransactionally wrapper of its own.
    /// </summary>
    private void DeleteMaskPatternsByMaskName(string maskName, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("mask_name", maskName)
            .ExecuteNonQueryManaged();
    }

    private void DeleteMaskPatternsByMaskNames(string[] maskNames, DbTransaction transaction = null)
    {
        if (maskNames == null || !maskNames.Any())
        {
            return;
        }
        RunTransactionally(DeleteMaskPatternsByMaskName, maskNames, transaction);
    }

    private void DeleteMaskPatternById(int id, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("id", id)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Only unwraps BaseId and forwards it to the int overload. DeleteMaskPatternsByIds reaches the
    /// int overload through this one.
    /// </summary>
    private void DeleteMaskPatternById(ObjectId id, DbTransaction transaction = null)
    {
        DeleteMaskPatternById(id.BaseId, transaction);
    }

    private void DeleteMaskPatternsByIds(int[] ids, DbTransaction transaction = null)
    {
        if (ids == null || !ids.Any())
        {
            return;
        }
        // Each int id is wrapped as ObjectId { BaseId = id }, so RunTransactionally binds the
        // ObjectId overload of DeleteMaskPatternById, which unwraps it again. Ids [5, 9] become
        // two deletions, with id 5 and id 9.
        RunTransactionally(DeleteMaskPatternById, ids.Select(o => new ObjectId { BaseId = o }).ToArray(), transaction);
    }

    /// <summary>
    /// Returns without a command when the names are equal under string ==, which is ordinal and
    /// case-sensitive. "Mask" and "mask" therefore still trigger a rename, and two nulls count as
    /// equal.
    /// </summary>
    private void UpdateMaskName(string oldMaskName, string newMaskName, DbTransaction transaction = null)
    {
        if (oldMaskName == newMaskName)
        {
            return;
        }
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("new_mask_name", newMaskName)
            .AddParameter("old_mask_name", oldMaskName)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Overwrites every pattern column of the row identified by maskPattern.Id and stamps
    /// modified_by. Unlike the insert, it sets no created_by and reads no identity.
    /// </summary>
    private void UpdateMaskPattern(IClassificationMaskPattern maskPattern, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("id", maskPattern.Id)
            .AddParameter("mask_name", maskPattern.MaskName)
            .AddParameter("pattern", maskPattern.Mask)
            .AddParameter("data_types", maskPattern.DataTypes)
            .AddParameter("is_column", maskPattern.IsColumn)
            .AddParameter("is_title", maskPattern.IsTitle)
            .AddParameter("is_description", maskPattern.IsDescription)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }

    private void UpdateMaskPatterns(IClassificationMaskPattern[] items, DbTransaction transaction = null)
    {
        if (items == null || !items.Any())
        {
            return;
        }
        RunTransactionally(UpdateMaskPattern, items, transaction);
    }
    /// <summary>
    /// Follows the same pattern as InsertMaskPattern: the method is captured before the lambda, and
    /// the five custom values are read by index 1 to 5 through GetCustomFieldValue. Afterwards the
    /// ClassificatorRules identity is written to rule.Id, or 0 when GetIdentity yields null.
    /// </summary>
    private void InsertRule(IClassificationRule rule, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("classificator_id", rule.ClassificatorId)
                .AddParameter("mask_name", rule.MaskName)
                .AddParameter("custom_field_1_value", rule.GetCustomFieldValue(1))
                .AddParameter("custom_field_2_value", rule.GetCustomFieldValue(2))
                .AddParameter("custom_field_3_value", rule.GetCustomFieldValue(3))
                .AddParameter("custom_field_4_value", rule.GetCustomFieldValue(4))
                .AddParameter("custom_field_5_value", rule.GetCustomFieldValue(5))
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
            rule.Id = GetIdentity(internalTransaction, ClassificatorRules.ObjectName) ?? 0;
        }, transaction);
    }

    private void InsertRules(IClassificationRule[] items, DbTransaction transaction = null)
    {
        if (items == null || !items.Any())
        {
            return;
        }
        RunTransactionally(InsertRule, items, transaction);
    }

    /// <summary>
    /// Public single-rule update that runs directly on the given transaction. It reads the
    /// CustomField_N_Value properties rather than GetCustomFieldValue and writes neither
    /// classificator_id nor mask_name.
    /// </summary>
    public void UpdateRule(IClassificationRule rule, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("id", rule.Id)
            .AddParameter("custom_field_1_value", rule.CustomField_1_Value)
            .AddParameter("custom_field_2_value", rule.CustomField_2_Value)
            .AddParameter("custom_field_3_value", rule.CustomField_3_Value)
            .AddParameter("custom_field_4_value", rule.CustomField_4_Value)
            .AddParameter("custom_field_5_value", rule.CustomField_5_Value)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Batch form used by UpdateClassificator. A null or empty array is skipped before
    /// RunTransactionally is reached.
    /// </summary>
    private void UpdateRules(IClassificationRule[] items, DbTransaction transaction = null)
    {
        if (items == null || !items.Any())
        {
            return;
        }
        RunTransactionally(UpdateRule, items, transaction);
    }

    /// <summary>
    /// Removes rules whose mask name matches, on the supplied transaction. DeleteClassificationMask
    /// calls it directly, and DeleteRulesByMaskNames calls it once per name.
    /// </summary>
    private void DeleteRulesByMaskName(string maskName, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("mask_name", maskName)
            .ExecuteNonQueryManaged();
    }

    private void DeleteRulesByMaskNames(string[] maskNames, DbTransaction transaction = null)
    {
        if (maskNames == null || !maskNames.Any())
        {
            return;
        }
        RunTransactionally(DeleteRulesByMaskName, maskNames, transaction);
    }

    /// <summary>
    /// Narrows the deletion to one classificator within one mask, on the supplied transaction.
    /// </summary>
    private void DeleteRulesByMaskNameAndClassificatorId(string maskName, int classificatorId, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("mask_name", maskName)
            .AddParameter("classificator_id", classificatorId)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Array overload: RunTransactionally passes each tuple to the single-tuple overload below.
    /// Null tuples and empty id lists are filtered there, not here.
    /// </summary>
    private void DeleteRulesByMaskNameAndClassificatorIds(Tuple<string, int[]>[] rulesToDelete, DbTransaction transaction = null)
    {
        RunTransactionally(DeleteRulesByMaskNameAndClassificatorIds, rulesToDelete, transaction);
    }

    /// <summary>
    /// Skips a null tuple or a null or empty id list. Otherwise the lambda fixes the mask name from
    /// Item1, and each id in Item2 is wrapped in ObjectId. ("M", [2, 4]) yields deletions for (M,
    /// 2) and (M, 4) on the transaction handed to the lambda.
    /// </summary>
    private void DeleteRulesByMaskNameAndClassificatorIds(Tuple<string, int[]> rulesToDelete, DbTransaction transaction = null)
    {
        if (rulesToDelete == null || rulesToDelete.Item2 == null || !rulesToDelete.Item2.Any())
        {
            return;
        }
        RunTransactionally(
            (x, y) => DeleteRulesByMaskNameAndClassificatorId(rulesToDelete.Item1, x.BaseId, y),
            rulesToDelete.Item2.Select(o => new ObjectId { BaseId = o }).ToArray(),
            transaction);
    }

    private void DeleteRuleById(int id, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("id", id)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Forwards BaseId to the int overload. DeleteRulesByIds reaches that overload through
    /// RunTransactionally with ObjectId items.
    /// </summary>
    private void DeleteRuleById(ObjectId id, DbTransaction transaction = null)
    {
        DeleteRuleById(id.BaseId, transaction);
    }

    private void DeleteRulesByIds(int[] ids, DbTransaction transaction = null)
    {
        if (ids == null || !ids.Any())
        {
            return;
        }
        RunTransactionally(DeleteRuleById, ids.Select(o => new ObjectId { BaseId = o }).ToArray(), transaction);
    }

    /// <summary>
    /// Rule deletions are listed before the classificator deletion, and both share
    /// internalTransaction. When rulesToDelete is null or empty, DeleteRulesByIds returns at once
    /// and only the classificator command runs.
    /// </summary>
    public void DeleteClassificator(int classificatorId, int[] rulesToDelete, DbTransaction transaction = null)
    {
        RunTransactionally(internalTransaction =>
        {
            RunTransactionally(internalTransaction, new ActionData<int[]>(DeleteRulesByIds, rulesToDelete),
                new ActionData<int>(DeleteClassificatorById, classificatorId));
        }, transaction);
    }

    /// <summary>
    /// InsertClassificator is listed first and sets classificatorModel.Id from the identity, then
    /// the rules are inserted. The rules array is passed on as given, and nothing here assigns its
    /// ClassificatorId values.
    /// </summary>
    public void SaveClassificator(IClassificatorModel classificatorModel, IClassificationRule[] rules, DbTransaction transaction = null)
    {
        RunTransactionally(internalTransaction =>
        {
            RunTransactionally(internalTransaction, new ActionData<IClassificatorModel>(InsertClassificator, classificatorModel), 
                new ActionData<IClassificationRule[]>(InsertRules, rules));
        }, transaction);
    }

    /// <summary>
    /// Updates the classificator row, then inserts, updates and deletes rules, in that order and
    /// under one internalTransaction. Any of the three rule arrays may be null or empty, and its
    /// helper then skips it.
    /// </summary>
    public void UpdateClassificator(IClassificatorModel classificatorModel, 
        IClassificationRule[] rulesToInsert, IClassificationRule[] rulesToUpdate, int[] rulesToDelete, 
        DbTransaction transaction = null)
    {
        RunTransactionally(internalTransaction =>
            {
                RunTransactionally(internalTransaction, new ActionData<IClassificatorModel>(UpdateClassificator, classificatorModel),
                    new ActionData<IClassificationRule[]>(InsertRules, rulesToInsert),
                    new ActionData<IClassificationRule[]>(UpdateRules, rulesToUpdate),
                    new ActionData<int[]>(DeleteRulesByIds, rulesToDelete));
            }, transaction);
    }

    /// <summary>
    /// Writes the title and description, plus the name, definition and class id for field indexes 1
    /// to 5 from GetFieldName, GetFieldDefinition and GetFieldClassId. Afterwards the
    /// Classificators identity is stored in classificatorModel.Id, or 0 if GetIdentity returns
    /// null.
    /// </summary>
    private void InsertClassificator(IClassificatorModel classificatorModel, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally(internalTransaction =>
        {
            GetCommand(method, internalTransaction)
                .AddParameter("title", classificatorModel.Title)
                .AddParameter("description", classificatorModel.Description)
                .AddParameter("custom_field_1_name", classificatorModel.GetFieldName(1))
                .AddParameter("custom_field_2_name", classificatorModel.GetFieldName(2))
                .AddParameter("custom_field_3_name", classificatorModel.GetFieldName(3))
                .AddParameter("custom_field_4_name", classificatorModel.GetFieldName(4))
                .AddParameter("custom_field_5_name", classificatorModel.GetFieldName(5))
                .AddParameter("custom_field_1_definition", classificatorModel.GetFieldDefinition(1))
                .AddParameter("custom_field_2_definition", classificatorModel.GetFieldDefinition(2))
                .AddParameter("custom_field_3_definition", classificatorModel.GetFieldDefinition(3))
                .AddParameter("custom_field_4_definition", classificatorModel.GetFieldDefinition(4))
                .AddParameter("custom_field_5_definition", classificatorModel.GetFieldDefinition(5))
                .AddParameter("custom_field_1_class_id", classificatorModel.GetFieldClassId(1))
                .AddParameter("custom_field_2_class_id", classificatorModel.GetFieldClassId(2))
                .AddParameter("custom_field_3_class_id", classificatorModel.GetFieldClassId(3))
                .AddParameter("custom_field_4_class_id", classificatorModel.GetFieldClassId(4))
                .AddParameter("custom_field_5_class_id", classificatorModel.GetFieldClassId(5))
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
            classificatorModel.Id = GetIdentity(internalTransaction, Classificators.ObjectName) ?? 0;
        }, transaction);
    }
    
    /// <summary>
    /// Sends the same field set as InsertClassificator, keyed by classificatorModel.Id and stamping
    /// only modified_by. It uses the caller's transaction directly and reads no identity.
    /// </summary>
    private void UpdateClassificator(IClassificatorModel classificatorModel, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("classificator_id", classificatorModel.Id)
            .AddParameter("title", classificatorModel.Title)
            .AddParameter("description", classificatorModel.Description)
            .AddParameter("custom_field_1_name", classificatorModel.GetFieldName(1))
            .AddParameter("custom_field_2_name", classificatorModel.GetFieldName(2))
            .AddParameter("custom_field_3_name", classificatorModel.GetFieldName(3))
            .AddParameter("custom_field_4_name", classificatorModel.GetFieldName(4))
            .AddParameter("custom_field_5_name", classificatorModel.GetFieldName(5))
            .AddParameter("custom_field_1_definition", classificatorModel.GetFieldDefinition(1))
            .AddParameter("custom_field_2_definition", classificatorModel.GetFieldDefinition(2))
            .AddParameter("custom_field_3_definition", classificatorModel.GetFieldDefinition(3))
            .AddParameter("custom_field_4_definition", classificatorModel.GetFieldDefinition(4))
            .AddParameter("custom_field_5_definition", classificatorModel.GetFieldDefinition(5))
            .AddParameter("custom_field_1_class_id", classificatorModel.GetFieldClassId(1))
            .AddParameter("custom_field_2_class_id", classificatorModel.GetFieldClassId(2))
            .AddParameter("custom_field_3_class_id", classificatorModel.GetFieldClassId(3))
            .AddParameter("custom_field_4_class_id", classificatorModel.GetFieldClassId(4))
            .AddParameter("custom_field_5_class_id", classificatorModel.GetFieldClassId(5))
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Deletes the classificator row by id. DeleteClassificator lists this step after the rule
    /// deletions.
    /// </summary>
    private void DeleteClassificatorById(int classificatorId, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("classificator_id", classificatorId)
            .ExecuteNonQueryManaged();
    }
}
