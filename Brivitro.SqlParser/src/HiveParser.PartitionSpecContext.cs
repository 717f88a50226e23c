/*
 * Models a partitionSpec node with a KW_PARTITION keyword, LPAREN and RPAREN, partitionVal
 * children and COMMA tokens. It mirrors dropPartitionSpec, but its entries are partitionVal nodes,
 * which offer only an EQUAL token rather than a general comparison operator. Accessors return
 * children by type and position, and the hooks dispatch to the PartitionSpec listener and visitor
 * methods.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class PartitionSpecContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_PARTITION() { return GetToken(HiveParser.KW_PARTITION, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionValContext[] partitionVal() {
			return GetRuleContexts<PartitionValContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionValContext partitionVal(int i) {
			return GetRuleContext<PartitionValContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		/// <summary>
		/// Returns all COMMA terminals; COMMA(i) below selects the i-th one by counting commas
		/// alone and returns null past the last.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public PartitionSpecContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_partitionSpec; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPartitionSpec(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPartitionSpec(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			// Falls back to VisitChildren when the visitor lacks this grammar's interface.
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPartitionSpec(this);
			else return visitor.VisitChildren(this);
		}
	}
}
