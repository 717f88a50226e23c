/*
 * Holds a precedenceSimilarExpressionAtom node. Its accessors expose the keywords KW_IN,
 * KW_BETWEEN, KW_AND, KW_LIKE, KW_ANY and KW_ALL along with precedenceSimilarExpressionIn,
 * expression and expressionsInParenthesis children. A caller tells which keywords a node holds by
 * checking which accessors return non-null, then reads the sub-rule children that go with them.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class PrecedenceSimilarExpressionAtomContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_IN() { return GetToken(HiveParser.KW_IN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PrecedenceSimilarExpressionInContext precedenceSimilarExpressionIn() {
			return GetRuleContext<PrecedenceSimilarExpressionInContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_BETWEEN() { return GetToken(HiveParser.KW_BETWEEN, 0); }
		/// <summary>
		/// Returns all expression children in order; an empty array means no expression child is
		/// present.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
		/// <summary>
		/// The index counts expression children only, so for children ordered expression, KW_AND,
		/// expression, expression(1) is the third child overall and expression(2) is null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression(int i) {
			return GetRuleContext<ExpressionContext>(i);
		}
		/// <summary>
		/// KW_AND, like the other keyword getters, looks at index 0 only, so a second AND child
		/// would not be returned here.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_AND() { return GetToken(HiveParser.KW_AND, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_LIKE() { return GetToken(HiveParser.KW_LIKE, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_ANY() { return GetToken(HiveParser.KW_ANY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionsInParenthesisContext expressionsInParenthesis() {
			return GetRuleContext<ExpressionsInParenthesisContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_ALL() { return GetToken(HiveParser.KW_ALL, 0); }
		public PrecedenceSimilarExpressionAtomContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_precedenceSimilarExpressionAtom; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrecedenceSimilarExpressionAtom(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrecedenceSimilarExpressionAtom(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			// Dispatches to VisitPrecedenceSimilarExpressionAtom, or to VisitChildren for visitors
			// outside this grammar.
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrecedenceSimilarExpressionAtom(this);
			else return visitor.VisitChildren(this);
		}
	}
}
