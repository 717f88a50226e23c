using System;
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {
	public partial class ColumnNameCommentListContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode COMMA(int i) {
			return GetToken(334, i);
		}
		public ColumnNameCommentListContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 190; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameCommentList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameCommentList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameCommentList(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ColumnNameCommentContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COMMENT() { return GetToken(76, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode StringLiteral() { return GetToken(362, 0); }
		public ColumnNameCommentContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 191; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameComment(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameComment(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameComment(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ColumnRefOrderContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public OrderSpecificationContext orderSpecification() {
			return GetRuleContext<OrderSpecificationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public NullOrderingContext nullOrdering() {
			return GetRuleContext<NullOrderingContext>(0);
		}
		public ColumnRefOrderContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 192; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnRefOrder(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnRefOrder(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnRefOrder(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ColumnNameTypeContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColTypeContext colType() {
			return GetRuleContext<ColTypeContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COMMENT() { return GetToken(76, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode StringLiteral() { return GetToken(362, 0); }
		public ColumnNameTypeContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 193; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameType(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameType(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameType(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ColumnNameTypeOrConstraintContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public TableConstraintContext tableConstraint() {
			return GetRuleContext<TableConstraintContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameTypeConstraintContext columnNameTypeConstraint() {
			return GetRuleContext<ColumnNameTypeConstraintContext>(0);
		}
		public ColumnNameTypeOrConstraintContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 194; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameTypeOrConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameTypeOrConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameTypeOrConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class TableConstraintContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public CreateForeignKeyContext createForeignKey() {
			return GetRuleContext<CreateForeignKeyContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public CreateConstraintContext createConstraint() {
			return GetRuleContext<CreateConstraintContext>(0);
		}
		public TableConstraintContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 195; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterTableConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitTableConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTableConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ColumnNameTypeConstraintContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColTypeContext colType() {
			return GetRuleContext<ColTypeContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnConstraintContext columnConstraint() {
			return GetRuleContext<ColumnConstraintContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COMMENT() { return GetToken(76, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode StringLiteral() { return GetToken(362, 0); }
		public ColumnNameTypeConstraintContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 196; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameTypeConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameTypeConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameTypeConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ColumnConstraintContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ForeignKeyConstraintContext foreignKeyConstraint() {
			return GetRuleContext<ForeignKeyConstraintContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColConstraintContext colConstraint() {
			return GetRuleContext<ColConstraintContext>(0);
		}
		public ColumnConstraintContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 197; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ForeignKeyConstraintContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_REFERENCES() { return GetToken(289, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode LPAREN() { return GetToken(336, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameContext columnName() {
			return GetRuleContext<ColumnNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode RPAREN() { return GetToken(337, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_CONSTRAINT() { return GetToken(290, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstraintOptsCreateContext constraintOptsCreate() {
			return GetRuleContext<ConstraintOptsCreateContext>(0);
		}
		public ForeignKeyConstraintContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 198; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterForeignKeyConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitForeignKeyConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitForeignKeyConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ColConstraintContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public TableConstraintPrimaryKeyContext tableConstraintPrimaryKey() {
			return GetRuleContext<TableConstraintPrimaryKeyContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_CONSTRAINT() { return GetToken(290, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstraintOptsCreateContext constraintOptsCreate() {
			return GetRuleContext<ConstraintOptsCreateContext>(0);
		}
		public ColConstraintContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 199; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterColumnConstraintContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterForeignKeyConstraintContext alterForeignKeyConstraint() {
			return GetRuleContext<AlterForeignKeyConstraintContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterColConstraintContext alterColConstraint() {
			return GetRuleContext<AlterColConstraintContext>(0);
		}
		public AlterColumnConstraintContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 200; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterColumnConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterColumnConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterColumnConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterForeignKeyConstraintContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_REFERENCES() { return GetToken(289, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode LPAREN() { return GetToken(336, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameContext columnName() {
			return GetRuleContext<ColumnNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode RPAREN() { return GetToken(337, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_CONSTRAINT() { return GetToken(290, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstraintOptsAlterContext constraintOptsAlter() {
			return GetRuleContext<ConstraintOptsAlterContext>(0);
		}
		public AlterForeignKeyConstraintContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 201; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterForeignKeyConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterForeignKeyConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterForeignKeyConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterColConstraintContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public TableConstraintPrimaryKeyContext tableConstraintPrimaryKey() {
			return GetRuleContext<TableConstraintPrimaryKeyContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_CONSTRAINT() { return GetToken(290, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstraintOptsAlterContext constraintOptsAlter() {
			return GetRuleContext<ConstraintOptsAlterContext>(0);
		}
		public AlterColConstraintContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 202; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterColConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterColConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterColConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class TableConstraintPrimaryKeyContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_PRIMARY() { return GetToken(287, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_KEY() { return GetToken(297, 0); }
		public TableConstraintPrimaryKeyContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 203; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterTableConstraintPrimaryKey(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitTableConstraintPrimaryKey(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTableConstraintPrimaryKey(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ConstraintOptsCreateContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public EnableValidateSpecificationContext enableValidateSpecification() {
			return GetRuleContext<EnableValidateSpecificationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public RelySpecificationContext relySpecification() {
			return GetRuleContext<RelySpecificationContext>(0);
		}
		public ConstraintOptsCreateContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 204; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterConstraintOptsCreate(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitConstraintOptsCreate(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitConstraintOptsCreate(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ConstraintOptsAlterContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public EnableValidateSpecificationContext enableValidateSpecification() {
			return GetRuleContext<EnableValidateSpecificationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public RelySpecificationContext relySpecification() {
			return GetRuleContext<RelySpecificationContext>(0);
		}
		public ConstraintOptsAlterContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 205; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterConstraintOptsAlter(this);
		}
	}
}
