/*
 * Represents a tableOrPartition node that pairs a tableName child with a partitionSpec child.
 * partitionSpec() returns null when the node has no such child, so callers check it before
 * descending. Hooks dispatch to the TableOrPartition listener and visitor methods.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class TableOrPartitionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		/// <summary>
		/// A non-null result exposes KW_PARTITION, the partitionVal list and the commas through
		/// PartitionSpecContext's own accessors.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext partitionSpec() {
			return GetRuleContext<PartitionSpecContext>(0);
		}
		public TableOrPartitionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// RULE_tableOrPartition identifies this node's grammar rule, for instance when a tree is
		/// rendered with rule names.
		/// </summary>
		public override int RuleIndex { get { return RULE_tableOrPartition; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterTableOrPartition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitTableOrPartition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTableOrPartition(this);
			else return visitor.VisitChildren(this);
		}
	}
}
