/*
 * Models a dropPartitionSpec node that holds a KW_PARTITION keyword, LPAREN and RPAREN,
 * dropPartitionVal children and COMMA tokens. Array accessors return every child of one type in
 * order, and the indexed forms pick a single child by position. Callers can walk the partition
 * conditions directly or through the listener and visitor hooks.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class DropPartitionSpecContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_PARTITION() { return GetToken(HiveParser.KW_PARTITION, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public DropPartitionValContext[] dropPartitionVal() {
			return GetRuleContexts<DropPartitionValContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public DropPartitionValContext dropPartitionVal(int i) {
			return GetRuleContext<DropPartitionValContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		/// <summary>
		/// COMMA(i) below uses the same per-type counting, so COMMA(0) is the first comma even
		/// though other children come before it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public DropPartitionSpecContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_dropPartitionSpec; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterDropPartitionSpec(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitDropPartitionSpec(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDropPartitionSpec(this);
			else return visitor.VisitChildren(this);
		}
	}
}
