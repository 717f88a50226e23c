/*
 * Holds a dropPartitionOperator node whose accessors look up six comparison tokens among its
 * children: equal, not equal, less than or equal, less than, greater than or equal, and greater
 * than. A caller learns which operator was matched by testing which accessor returns non-null.
 * Listeners and visitors reach the node through the Enter, Exit and Visit methods named after the
 * rule.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class DropPartitionOperatorContext : ParserRuleContext {
		/// <summary>
		/// Each accessor checks only its own token type at index 0, so EQUAL() returns null for a
		/// node whose child is any other operator.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode EQUAL() { return GetToken(HiveParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode NOTEQUAL() { return GetToken(HiveParser.NOTEQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LESSTHANOREQUALTO() { return GetToken(HiveParser.LESSTHANOREQUALTO, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LESSTHAN() { return GetToken(HiveParser.LESSTHAN, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode GREATERTHANOREQUALTO() { return GetToken(HiveParser.GREATERTHANOREQUALTO, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode GREATERTHAN() { return GetToken(HiveParser.GREATERTHAN, 0); }
		/// <summary>
		/// The base constructor records the parent link and the state that invoked this rule.
		/// </summary>
		public DropPartitionOperatorContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_dropPartitionOperator; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterDropPartitionOperator(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitDropPartitionOperator(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDropPartitionOperator(this);
			else return visitor.VisitChildren(this);
		}
	}
}
