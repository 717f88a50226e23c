/*
 * Defines the parse-tree node types for the expression rule of HiveParser and for the small
 * operator rules an expression can contain. A node exposes typed accessors that search its direct
 * children by token type or by context class. A single-item accessor returns null when that part
 * is absent, and a list accessor returns an empty array. Tree walkers reach the nodes through
 * EnterRule and ExitRule, which forward to the matching IHiveParserListener method. Visitors reach
 * them through Accept, which calls the matching Visit method or falls back to visiting the
 * children. To learn which form was parsed, a caller checks which accessors return non-null, often
 * one level down on an operator child.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Antlr4.Runtime.Sharpen;

public partial class HiveParser : Parser {
    /// <summary>
    /// One node type covers every form the expression rule can take, so its accessors overlap, and
    /// only those matching the parsed form return something. For example, if a node's only children
    /// were an EXISTS token and a subquery node, then KW_EXISTS() and subQueryExpression() return
    /// them, while every operator accessor returns null and expression() returns an empty array.
    /// </summary>
    public class ExpressionContext : ParserRuleContext {
        /// <summary>
        /// Passes the enclosing context and the invoking parser state to the base class, which
        /// stores both. The stored parent is what lets code climb from this node to whatever
        /// contains it.
        /// </summary>
        public ExpressionContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the first AtomExpressionContext child, or null when there is none. Only index 0
        /// is reachable because the accessor takes no position.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public AtomExpressionContext atomExpression() {
            return GetRuleContext<AtomExpressionContext>(0);
        }

        /// <summary>
        /// Returns all direct-child tokens of type 338 in source order, or an empty array rather
        /// than null when there are none, so callers can iterate without a null check. Brackets
        /// inside a child expression belong to that child and are not counted here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode[] LSQUARE() {
            return GetTokens(338);
        }

        /// <summary>
        /// The index i counts only tokens of this type, not all children, so LSQUARE(1) is the
        /// second such token even when other children sit between them. An i past the last one
        /// yields null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode LSQUARE(int i) {
            return GetToken(338, i);
        }

        /// <summary>
        /// Returns every direct ExpressionContext child in order. Deeper nested expressions are not
        /// included, so reaching them needs recursion through each child's own expression().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ExpressionContext[] expression() {
            return GetRuleContexts<ExpressionContext>();
        }

        /// <summary>
        /// The index i counts expression children only. If the children were an expression, an
        /// operator node and an expression, then expression(0) is the first child, expression(1) is
        /// the third, and expression(2) is null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ExpressionContext expression(int i) {
            return GetRuleContext<ExpressionContext>(i);
        }

        /// <summary>
        /// Closing counterpart of LSQUARE(), matching token type 339 among the direct children. It
        /// also returns an empty array when there are none.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode[] RSQUARE() {
            return GetTokens(339);
        }

        /// <summary>
        /// Returns the i-th token of type 339 among the direct children, or null when fewer than
        /// i+1 exist.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode RSQUARE(int i) {
            return GetToken(339, i);
        }

        /// <summary>
        /// Returns the DOT tokens (type 332) directly under this node. Together with identifier()
        /// this lets a caller read dotted parts, with the n-th DOT and the n-th identifier each
        /// counted from the left within their own kind.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode[] DOT() {
            return GetTokens(332);
        }

        /// <summary>
        /// Positional DOT lookup that counts DOT tokens only. It returns null when i is out of
        /// range.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode DOT(int i) {
            return GetToken(332, i);
        }

        /// <summary>
        /// Returns all IdentifierContext children in source order, or an empty array when the node
        /// has none.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public IdentifierContext[] identifier() {
            return GetRuleContexts<IdentifierContext>();
        }

        /// <summary>
        /// Returns the i-th identifier child, counting only IdentifierContext children, or null
        /// beyond the last one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public IdentifierContext identifier(int i) {
            return GetRuleContext<IdentifierContext>(i);
        }

        /// <summary>
        /// Returns the unary operator node, or null when the node's children include none. It
        /// returns only the operator node, so any other part must be fetched through the other
        /// accessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceUnaryOperatorContext precedenceUnaryOperator() {
            return GetRuleContext<PrecedenceUnaryOperatorContext>(0);
        }

        /// <summary>
        /// Returns the first token of type 11. A non-null result shows that this node's direct
        /// children include that keyword.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_EXISTS() {
            return GetToken(11, 0);
        }

        /// <summary>
        /// Returns the first SubQueryExpressionContext child, or null. The parentheses and select
        /// statement are children of that node, not of this one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public SubQueryExpressionContext subQueryExpression() {
            return GetRuleContext<SubQueryExpressionContext>(0);
        }

        /// <summary>
        /// Returns the NOT operator node, or null. The NOT keyword token is a child of that node,
        /// so this class has no KW_NOT accessor and the token is read as
        /// precedenceNotOperator().KW_NOT().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceNotOperatorContext precedenceNotOperator() {
            return GetRuleContext<PrecedenceNotOperatorContext>(0);
        }

        /// <summary>
        /// Returns only the first token of type 336 among the direct children. Parentheses inside a
        /// subquery node or a child expression belong to those children and are invisible here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode LPAREN() {
            return GetToken(336, 0);
        }

        /// <summary>
        /// Returns the first token of type 337 directly under this node, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode RPAREN() {
            return GetToken(337, 0);
        }

        /// <summary>
        /// This and the following operator accessors, through precedenceOrOperator(), each return
        /// the first child of that exact class. Because only index 0 is exposed, a second operator
        /// node of the same class would need GetRuleContexts on this node to be seen.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceBitwiseXorOperatorContext precedenceBitwiseXorOperator() {
            return GetRuleContext<PrecedenceBitwiseXorOperatorContext>(0);
        }

        /// <summary>
        /// Returns the star-operator node. The DIV token it may hold is read from that child, as
        /// precedenceStarOperator().DIV().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceStarOperatorContext precedenceStarOperator() {
            return GetRuleContext<PrecedenceStarOperatorContext>(0);
        }

        /// <summary>
        /// Returns the plus/minus operator node. Which sign was parsed is found by testing that
        /// child's PLUS() and MINUS() for null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedencePlusOperatorContext precedencePlusOperator() {
            return GetRuleContext<PrecedencePlusOperatorContext>(0);
        }

        /// <summary>
        /// Returns the concatenation operator node, or null. Its CONCATENATE token lives on the
        /// child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceConcatenateOperatorContext precedenceConcatenateOperator() {
            return GetRuleContext<PrecedenceConcatenateOperatorContext>(0);
        }

        /// <summary>
        /// Returns the ampersand operator node, or null. The AMPERSAND token is read from that
        /// child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceAmpersandOperatorContext precedenceAmpersandOperator() {
            return GetRuleContext<PrecedenceAmpersandOperatorContext>(0);
        }

        /// <summary>
        /// Returns the bitwise-or operator node, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceBitwiseOrOperatorContext precedenceBitwiseOrOperator() {
            return GetRuleContext<PrecedenceBitwiseOrOperatorContext>(0);
        }

        /// <summary>
        /// Returns the equality-family operator node. The token accessors on that child tell which
        /// equality form matched.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceEqualOperatorContext precedenceEqualOperator() {
            return GetRuleContext<PrecedenceEqualOperatorContext>(0);
        }

        /// <summary>
        /// Returns the distinct-operator node, whose IS, DISTINCT and FROM tokens are its own
        /// children.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceDistinctOperatorContext precedenceDistinctOperator() {
            return GetRuleContext<PrecedenceDistinctOperatorContext>(0);
        }

        /// <summary>
        /// Returns the AND operator node, or null. The KW_AND token is on the child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceAndOperatorContext precedenceAndOperator() {
            return GetRuleContext<PrecedenceAndOperatorContext>(0);
        }

        /// <summary>
        /// Returns the OR operator node, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceOrOperatorContext precedenceOrOperator() {
            return GetRuleContext<PrecedenceOrOperatorContext>(0);
        }

        /// <summary>
        /// Looks for a token of type 63 directly under this node. It does not see the KW_IS tokens
        /// held inside the equal and distinct operator nodes, which their own accessors return.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_IS() {
            return GetToken(63, 0);
        }

        /// <summary>
        /// Returns the IsConditionContext child, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public IsConditionContext isCondition() {
            return GetRuleContext<IsConditionContext>(0);
        }

        /// <summary>
        /// Returns the child that holds a similar-family operator and an expression. That child's
        /// expression() is not part of this node's expression() list, because list accessors see
        /// direct children only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceSimilarExpressionPartContext precedenceSimilarExpressionPart() {
            return GetRuleContext<PrecedenceSimilarExpressionPartContext>(0);
        }

        /// <summary>
        /// Rule index 355 identifies this node's rule to the runtime, which uses it to look up the
        /// rule name, for example when printing a tree with ToStringTree. It must match the index
        /// the parser assigns to this rule.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 355;
            }
        }

        /// <summary>
        /// Called by a tree walker on reaching this node, before its children. The as-cast yields
        /// null for a listener that does not implement IHiveParserListener, so such a listener is
        /// skipped rather than causing an exception.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterExpression(this);
        }

        /// <summary>
        /// Called after the children have been walked, so by the time ExitExpression runs, every
        /// nested expression's exit has already run.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitExpression(this);
        }

        /// <summary>
        /// Double dispatch: a HiveParser-aware visitor gets VisitExpression(this). Any other
        /// visitor falls back to VisitChildren, which visits each child in turn and combines the
        /// results using that visitor's aggregation rules.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitExpression(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Node for the subquery rule. Only the first parenthesis of each kind and the first select
    /// statement child are exposed.
    /// </summary>
    public class SubQueryExpressionContext : ParserRuleContext {
        /// <summary>
        /// Stores the parent and invoking state through the base class. The class has no fields of
        /// its own.
        /// </summary>
        public SubQueryExpressionContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode LPAREN() {
            return GetToken(336, 0);
        }

        /// <summary>
        /// Returns the wrapped select statement node, or null. Its contents are reached through
        /// that node's own accessors.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public SelectStatementContext selectStatement() {
            return GetRuleContext<SelectStatementContext>(0);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode RPAREN() {
            return GetToken(337, 0);
        }

        /// <summary>
        /// Rule index 356, the value directly after ExpressionContext's 355.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 356;
            }
        }

        /// <summary>
        /// Forwards to EnterSubQueryExpression only for listeners implementing IHiveParserListener.
        /// Other listeners get no call.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterSubQueryExpression(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitSubQueryExpression(this);
        }

        /// <summary>
        /// Calls VisitSubQueryExpression on a typed visitor. Otherwise it visits the children, so a
        /// plain visitor still reaches the inner select statement.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitSubQueryExpression(this);
            else return visitor.VisitChildren(this);
        }
    }

    public partial class PrecedenceStarOperatorContext : ParserRuleContext {
        /// <summary>
        /// The parent given here becomes this node's Parent, which links the operator back to the
        /// expression node that contains it.
        /// </summary>
        public PrecedenceStarOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the token of type 354, or null. It is the only token accessor on this node.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode DIV() {
            return GetToken(354, 0);
        }

        /// <summary>
        /// Rule index 343, the lowest of the indexes reported by the operator nodes here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 343;
            }
        }

        /// <summary>
        /// Typed listeners get EnterPrecedenceStarOperator, and others are ignored.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceStarOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceStarOperator(this);
        }

        /// <summary>
        /// Falls back to VisitChildren for visitors that do not implement IHiveParserVisitor, which
        /// here reaches only the node's token children.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceStarOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Node for the plus-level operator, carrying a PLUS or a MINUS token as a direct child.
    /// </summary>
    public class PrecedencePlusOperatorContext : ParserRuleContext {
        public PrecedencePlusOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the token of type 350, or null. Test this and MINUS() to learn which sign the
        /// node holds.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode PLUS() {
            return GetToken(350, 0);
        }

        /// <summary>
        /// Returns the token of type 351, or null when the node holds the other sign.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode MINUS() {
            return GetToken(351, 0);
        }

        /// <summary>
        /// Rule index 344.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 344;
            }
        }

        /// <summary>
        /// Forwards to EnterPrecedencePlusOperator for typed listeners only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedencePlusOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedencePlusOperator(this);
        }

        /// <summary>
        /// Typed visitors get VisitPrecedencePlusOperator, and any other visitor visits the token
        /// child through VisitChildren.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedencePlusOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Node for the concatenation operator, holding at most the one token reachable through
    /// CONCATENATE().
    /// </summary>
    public class PrecedenceConcatenateOperatorContext : ParserRuleContext {
        public PrecedenceConcatenateOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the first token of type 358, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode CONCATENATE() {
            return GetToken(358, 0);
        }

        /// <summary>
        /// Rule index 345.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 345;
            }
        }

        /// <summary>
        /// As with the other operator nodes, a listener that is not an IHiveParserListener receives
        /// no enter call.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceConcatenateOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceConcatenateOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceConcatenateOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Node for the ampersand operator.
    /// </summary>
    public class PrecedenceAmpersandOperatorContext : ParserRuleContext {
        public PrecedenceAmpersandOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the token of type 355, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode AMPERSAND() {
            return GetToken(355, 0);
        }

        /// <summary>
        /// Rule index 346.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 346;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceAmpersandOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceAmpersandOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceAmpersandOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Node for the bitwise-or operator.
    /// </summary>
    public class PrecedenceBitwiseOrOperatorContext : ParserRuleContext {
        public PrecedenceBitwiseOrOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the token of type 357, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode BITWISEOR() {
            return GetToken(357, 0);
        }

        /// <summary>
        /// Rule index 347.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 347;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceBitwiseOrOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceBitwiseOrOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceBitwiseOrOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Node whose three keyword accessors cover the regexp-family operators. A caller learns which
    /// keyword was parsed by testing each accessor for null.
    /// </summary>
    public class PrecedenceRegexpOperatorContext : ParserRuleContext {
        public PrecedenceRegexpOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the token of type 8, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_LIKE() {
            return GetToken(8, 0);
        }

        /// <summary>
        /// Returns the token of type 136, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_RLIKE() {
            return GetToken(136, 0);
        }

        /// <summary>
        /// Returns the token of type 137, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_REGEXP() {
            return GetToken(137, 0);
        }

        /// <summary>
        /// Rule index 348.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 348;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceRegexpOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceRegexpOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceRegexpOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Its accessors cover a nested regexp-operator node and four comparison tokens. A caller finds
    /// the form that matched by testing each for null.
    /// </summary>
    public class PrecedenceSimilarOperatorContext : ParserRuleContext {
        public PrecedenceSimilarOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// The keyword tokens sit inside this child, so an RLIKE token, for example, is read as
        /// precedenceSimilarOperator().precedenceRegexpOperator().KW_RLIKE().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceRegexpOperatorContext precedenceRegexpOperator() {
            return GetRuleContext<PrecedenceRegexpOperatorContext>(0);
        }

        /// <summary>
        /// The four comparison accessors each look up one token type, from 345 to 348, and return
        /// null when that token is absent.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode LESSTHANOREQUALTO() {
            return GetToken(345, 0);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode LESSTHAN() {
            return GetToken(346, 0);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode GREATERTHANOREQUALTO() {
            return GetToken(347, 0);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode GREATERTHAN() {
            return GetToken(348, 0);
        }

        /// <summary>
        /// Rule index 349.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 349;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceSimilarOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceSimilarOperator(this);
        }

        /// <summary>
        /// Typed visitors get VisitPrecedenceSimilarOperator. Otherwise the children are visited,
        /// including any nested regexp-operator node.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceSimilarOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    public partial class PrecedenceSimilarExpressionPartContext : ParserRuleContext {
        /// <summary>
        /// Returns the operator node of this part, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PrecedenceSimilarOperatorContext precedenceSimilarOperator() {
            return GetRuleContext<PrecedenceSimilarOperatorContext>(0);
        }

        /// <summary>
        /// Returns the first ExpressionContext child. Together with precedenceSimilarOperator() it
        /// gives the operator node and the expression node this part holds.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ExpressionContext expression() {
            return GetRuleContext<ExpressionContext>(0);
        }
    }

    /// <summary>
    /// Node carrying the IS, DISTINCT and FROM keyword tokens as direct children. It has no NOT
    /// accessor, unlike PrecedenceEqualOperatorContext.
    /// </summary>
    public class PrecedenceDistinctOperatorContext : ParserRuleContext {
        public PrecedenceDistinctOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the token of type 63 on this node, or null. It does not see an IS token held by
        /// ExpressionContext itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_IS() {
            return GetToken(63, 0);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_DISTINCT() {
            return GetToken(24, 0);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_FROM() {
            return GetToken(21, 0);
        }

        /// <summary>
        /// Rule index 350.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 350;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceDistinctOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceDistinctOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceDistinctOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Its accessors cover three symbol tokens and four keyword tokens. For example, a node whose
    /// only child is the NOTEQUAL token returns that token from NOTEQUAL() and null from the other
    /// six accessors.
    /// </summary>
    public class PrecedenceEqualOperatorContext : ParserRuleContext {
        public PrecedenceEqualOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the token of type 342, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode EQUAL() {
            return GetToken(342, 0);
        }

        /// <summary>
        /// Returns the token of type 343, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode EQUAL_NS() {
            return GetToken(343, 0);
        }

        /// <summary>
        /// Returns the token of type 344, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode NOTEQUAL() {
            return GetToken(344, 0);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_IS() {
            return GetToken(63, 0);
        }

        /// <summary>
        /// Returns the token of type 7 on this node. Of the two nodes with IS, DISTINCT and FROM
        /// accessors, only this one also exposes a NOT token.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_NOT() {
            return GetToken(7, 0);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_DISTINCT() {
            return GetToken(24, 0);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_FROM() {
            return GetToken(21, 0);
        }

        /// <summary>
        /// Rule index 351.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 351;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceEqualOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceEqualOperator(this);
        }

        /// <summary>
        /// Typed visitors get VisitPrecedenceEqualOperator, and other visitors walk the token
        /// children.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceEqualOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Node for the NOT operator. ExpressionContext reaches its keyword only through this child.
    /// </summary>
    public class PrecedenceNotOperatorContext : ParserRuleContext {
        public PrecedenceNotOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the token of type 7, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_NOT() {
            return GetToken(7, 0);
        }

        /// <summary>
        /// Rule index 352.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 352;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceNotOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceNotOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceNotOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Node for the AND operator.
    /// </summary>
    public class PrecedenceAndOperatorContext : ParserRuleContext {
        public PrecedenceAndOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the token of type 5, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_AND() {
            return GetToken(5, 0);
        }

        /// <summary>
        /// Rule index 353.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 353;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceAndOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceAndOperator(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceAndOperator(this);
            else return visitor.VisitChildren(this);
        }
    }

    /// <summary>
    /// Node for the OR operator.
    /// </summary>
    public class PrecedenceOrOperatorContext : ParserRuleContext {
        public PrecedenceOrOperatorContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState) {
        }

        /// <summary>
        /// Returns the token of type 6, or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_OR() {
            return GetToken(6, 0);
        }

        /// <summary>
        /// Rule index 354, one below ExpressionContext's 355.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int RuleIndex {
            get {
                return 354;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterPrecedenceOrOperator(this);
        }

        /// <summary>
        /// Typed listeners get ExitPrecedenceOrOperator after this node's token child has been
        /// walked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener) {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitPrecedenceOrOperator(this);
        }

        /// <summary>
        /// Typed visitors get VisitPrecedenceOrOperator. Any other visitor falls back to visiting
        /// the children.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitPrecedenceOrOperator(this);
            else return visitor.VisitChildren(this);
        }
    }
}
