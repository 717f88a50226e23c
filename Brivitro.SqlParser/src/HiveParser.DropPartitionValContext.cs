/*
 * Represents a dropPartitionVal node made of an identifier, a dropPartitionOperator and a
 * constant, which the three accessors fetch as sub-rule children. The operator node's own
 * accessors tell which comparison token it holds. Listener and visitor dispatch goes through the
 * DropPartitionVal methods.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class DropPartitionValContext : ParserRuleContext {
		/// <summary>
		/// Each getter asks for index 0 of its type and returns null if that child is absent, as
		/// can happen in a tree built after a syntax error.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		/// <summary>
		/// Returns the operator node; its EQUAL, LESSTHAN and similar accessors reveal which
		/// comparison was parsed.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public DropPartitionOperatorContext dropPartitionOperator() {
			return GetRuleContext<DropPartitionOperatorContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstantContext constant() {
			return GetRuleContext<ConstantContext>(0);
		}
		public DropPartitionValContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_dropPartitionVal; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterDropPartitionVal(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitDropPartitionVal(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDropPartitionVal(this);
			else return visitor.VisitChildren(this);
		}
	}
}
