/*
 * Represents a node of the booleanValueTok rule with the same shape as booleanValue. It has
 * accessors for a KW_TRUE or KW_FALSE child, a RuleIndex naming the rule, and enter, exit and
 * accept hooks that dispatch to the BooleanValueTok methods of the grammar's listener and visitor
 * interfaces.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class BooleanValueTokContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_TRUE() { return GetToken(HiveParser.KW_TRUE, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_FALSE() { return GetToken(HiveParser.KW_FALSE, 0); }
		public BooleanValueTokContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// RULE_booleanValueTok keeps this node distinct from booleanValue wherever trees are
		/// inspected or printed by rule name.
		/// </summary>
		public override int RuleIndex { get { return RULE_booleanValueTok; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterBooleanValueTok(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitBooleanValueTok(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			// A visitor not typed for this grammar falls back to VisitChildren, which visits each
			// child and combines the results through the visitor's own aggregation.
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitBooleanValueTok(this);
			else return visitor.VisitChildren(this);
		}
	}
}
