/*
 * Wraps one parse-tree node for the booleanValue rule. Token accessors expose its KW_TRUE or
 * KW_FALSE child, RuleIndex ties the node to that rule, and the listener and visitor hooks route
 * tree walks to the matching IHiveParserListener or IHiveParserVisitor methods.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class BooleanValueContext : ParserRuleContext {
		/// <summary>
		/// Returns the first KW_TRUE child terminal, or null when the node has none; KW_FALSE below
		/// works the same way, so a caller learns the value by checking which of the two is
		/// non-null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_TRUE() { return GetToken(HiveParser.KW_TRUE, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_FALSE() { return GetToken(HiveParser.KW_FALSE, 0); }
		public BooleanValueContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_booleanValue; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// The as-cast yields null for a listener not written for this grammar, so that
			// listener gets no callback instead of failing.
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterBooleanValue(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitBooleanValue(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitBooleanValue(this);
			else return visitor.VisitChildren(this);
		}
	}
}
