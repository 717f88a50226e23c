/*
 * Represents a partitionVal node whose children are an identifier, an EQUAL token and a constant.
 * Accessors fetch each child by type at index 0 and return null when it is absent. Enter, exit and
 * accept hooks route the node to the PartitionVal methods of the grammar's listener and visitor.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class PartitionValContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		/// <summary>
		/// Only the EQUAL token type is offered here, unlike dropPartitionVal, whose
		/// dropPartitionOperator child can hold any of six comparisons.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode EQUAL() { return GetToken(HiveParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstantContext constant() {
			return GetRuleContext<ConstantContext>(0);
		}
		public PartitionValContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_partitionVal; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// A listener of another grammar fails the cast and receives no callback.
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPartitionVal(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPartitionVal(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPartitionVal(this);
			else return visitor.VisitChildren(this);
		}
	}
}
