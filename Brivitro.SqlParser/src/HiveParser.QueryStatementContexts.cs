using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using IToken = Antlr4.Runtime.IToken;
using Array = System.Array;
using Exception = System.Exception;
using ArgumentException = System.ArgumentException;
using NotNullAttribute = Antlr4.Runtime.Misc.NotNullAttribute;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;
using ErrorNodeImpl = Antlr4.Runtime.Tree.ErrorNodeImpl;
using Antlr4.Runtime.Tree;
using Antlr4.Runtime.Sharpen;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser
{
    public class CteStatementContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public IdentifierContext identifier()
        {
            return GetRuleContext<IdentifierContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_AS()
        {
            return GetToken(HiveParser.KW_AS, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode LPAREN()
        {
            return GetToken(HiveParser.LPAREN, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public QueryStatementExpressionContext queryStatementExpression()
        {
            return GetRuleContext<QueryStatementExpressionContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode RPAREN()
        {
            return GetToken(HiveParser.RPAREN, 0);
        }
        public CteStatementContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 219; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterCteStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitCteStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitCteStatement(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class FromStatementContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public SingleFromStatementContext[] singleFromStatement()
        {
            return GetRuleContexts<SingleFromStatementContext>();
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public SingleFromStatementContext singleFromStatement(int i)
        {
            return GetRuleContext<SingleFromStatementContext>(i);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public SetOperatorContext[] setOperator()
        {
            return GetRuleContexts<SetOperatorContext>();
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public SetOperatorContext setOperator(int i)
        {
            return GetRuleContext<SetOperatorContext>(i);
        }
        public FromStatementContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 220; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterFromStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitFromStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitFromStatement(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class SingleFromStatementContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public FromClauseContext fromClause()
        {
            return GetRuleContext<FromClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public BodyContext[] body()
        {
            return GetRuleContexts<BodyContext>();
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public BodyContext body(int i)
        {
            return GetRuleContext<BodyContext>(i);
        }
        public SingleFromStatementContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 221; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterSingleFromStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitSingleFromStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitSingleFromStatement(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class RegularBodyContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public InsertClauseContext insertClause()
        {
            return GetRuleContext<InsertClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public SelectStatementContext selectStatement()
        {
            return GetRuleContext<SelectStatementContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ValuesClauseContext valuesClause()
        {
            return GetRuleContext<ValuesClauseContext>(0);
        }
        public RegularBodyContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 222; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterRegularBody(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitRegularBody(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitRegularBody(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class AtomSelectStatementContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public SelectClauseContext selectClause()
        {
            return GetRuleContext<SelectClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public FromClauseContext fromClause()
        {
            return GetRuleContext<FromClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public WhereClauseContext whereClause()
        {
            return GetRuleContext<WhereClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public GroupByClauseContext groupByClause()
        {
            return GetRuleContext<GroupByClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public HavingClauseContext havingClause()
        {
            return GetRuleContext<HavingClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public Window_clauseContext window_clause()
        {
            return GetRuleContext<Window_clauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode LPAREN()
        {
            return GetToken(HiveParser.LPAREN, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public SelectStatementContext selectStatement()
        {
            return GetRuleContext<SelectStatementContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode RPAREN()
        {
            return GetToken(HiveParser.RPAREN, 0);
        }
        public AtomSelectStatementContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 223; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterAtomSelectStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitAtomSelectStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitAtomSelectStatement(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class SelectStatementContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public AtomSelectStatementContext atomSelectStatement()
        {
            return GetRuleContext<AtomSelectStatementContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public SetOpSelectStatementContext setOpSelectStatement()
        {
            return GetRuleContext<SetOpSelectStatementContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public OrderByClauseContext orderByClause()
        {
            return GetRuleContext<OrderByClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ClusterByClauseContext clusterByClause()
        {
            return GetRuleContext<ClusterByClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public DistributeByClauseContext distributeByClause()
        {
            return GetRuleContext<DistributeByClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public SortByClauseContext sortByClause()
        {
            return GetRuleContext<SortByClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public LimitClauseContext limitClause()
        {
            return GetRuleContext<LimitClauseContext>(0);
        }
        public SelectStatementContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 224; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterSelectStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitSelectStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitSelectStatement(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class SetOpSelectStatementContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public SetOperatorContext[] setOperator()
        {
            return GetRuleContexts<SetOperatorContext>();
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public SetOperatorContext setOperator(int i)
        {
            return GetRuleContext<SetOperatorContext>(i);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public AtomSelectStatementContext[] atomSelectStatement()
        {
            return GetRuleContexts<AtomSelectStatementContext>();
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public AtomSelectStatementContext atomSelectStatement(int i)
        {
            return GetRuleContext<AtomSelectStatementContext>(i);
        }
        public SetOpSelectStatementContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 225; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterSetOpSelectStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitSetOpSelectStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitSetOpSelectStatement(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class SelectStatementWithCTEContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public SelectStatementContext selectStatement()
        {
            return GetRuleContext<SelectStatementContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public WithClauseContext withClause()
        {
            return GetRuleContext<WithClauseContext>(0);
        }
        public SelectStatementWithCTEContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 226; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterSelectStatementWithCTE(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitSelectStatementWithCTE(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitSelectStatementWithCTE(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class BodyContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public InsertClauseContext insertClause()
        {
            return GetRuleContext<InsertClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public SelectClauseContext selectClause()
        {
            return GetRuleContext<SelectClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public LateralViewContext lateralView()
        {
            return GetRuleContext<LateralViewContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public WhereClauseContext whereClause()
        {
            return GetRuleContext<WhereClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public GroupByClauseContext groupByClause()
        {
            return GetRuleContext<GroupByClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public HavingClauseContext havingClause()
        {
            return GetRuleContext<HavingClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public Window_clauseContext window_clause()
        {
            return GetRuleContext<Window_clauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public OrderByClauseContext orderByClause()
        {
            return GetRuleContext<OrderByClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ClusterByClauseContext clusterByClause()
        {
            return GetRuleContext<ClusterByClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public DistributeByClauseContext distributeByClause()
        {
            return GetRuleContext<DistributeByClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public SortByClauseContext sortByClause()
        {
            return GetRuleContext<SortByClauseContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public LimitClauseContext limitClause()
        {
            return GetRuleContext<LimitClauseContext>(0);
        }
        public BodyContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 227; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterBody(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitBody(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitBody(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class InsertClauseContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_INSERT()
        {
            return GetToken(HiveParser.KW_INSERT, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_OVERWRITE()
        {
            return GetToken(HiveParser.KW_OVERWRITE, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public DestinationContext destination()
        {
            return GetRuleContext<DestinationContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public IfNotExistsContext ifNotExists()
        {
            return GetRuleContext<IfNotExistsContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_INTO()
        {
            return GetToken(HiveParser.KW_INTO, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public TableOrPartitionContext tableOrPartition()
        {
            return GetRuleContext<TableOrPartitionContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_TABLE()
        {
            return GetToken(HiveParser.KW_TABLE, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode LPAREN()
        {
            return GetToken(HiveParser.LPAREN, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ColumnNameListContext columnNameList()
        {
            return GetRuleContext<ColumnNameListContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode RPAREN()
        {
            return GetToken(HiveParser.RPAREN, 0);
        }
        public InsertClauseContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 228; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterInsertClause(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitInsertClause(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitInsertClause(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class DestinationContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_DIRECTORY()
        {
            return GetToken(HiveParser.KW_DIRECTORY, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode StringLiteral()
        {
            return GetToken(HiveParser.StringLiteral, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_LOCAL()
        {
            return GetToken(HiveParser.KW_LOCAL, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public TableRowFormatContext tableRowFormat()
        {
            return GetRuleContext<TableRowFormatContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public TableFileFormatContext tableFileFormat()
        {
            return GetRuleContext<TableFileFormatContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_TABLE()
        {
            return GetToken(HiveParser.KW_TABLE, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public TableOrPartitionContext tableOrPartition()
        {
            return GetRuleContext<TableOrPartitionContext>(0);
        }
        public DestinationContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 229; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterDestination(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitDestination(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitDestination(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class LimitClauseContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_LIMIT()
        {
            return GetToken(HiveParser.KW_LIMIT, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode[] Number()
        {
            return GetTokens(HiveParser.Number);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode Number(int i)
        {
            return GetToken(HiveParser.Number, i);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode COMMA()
        {
            return GetToken(HiveParser.COMMA, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_OFFSET()
        {
            return GetToken(HiveParser.KW_OFFSET, 0);
        }
        public LimitClauseContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 230; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterLimitClause(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitLimitClause(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitLimitClause(this);
            else return visitor.VisitChildren(this);
        }
    }

    public class DeleteStatementContext : ParserRuleContext
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_DELETE()
        {
            return GetToken(HiveParser.KW_DELETE, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public ITerminalNode KW_FROM()
        {
            return GetToken(HiveParser.KW_FROM, 0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public TableNameContext tableName()
        {
            return GetRuleContext<TableNameContext>(0);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public WhereClauseContext whereClause()
        {
            return GetRuleContext<WhereClauseContext>(0);
        }
        public DeleteStatementContext(ParserRuleContext parent, int invokingState)
            : base(parent, invokingState)
        {
        }
        public override int RuleIndex
        {
            get { return 231; }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void EnterRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.EnterDeleteStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ExitRule(IParseTreeListener listener)
        {
            IHiveParserListener typedListener = listener as IHiveParserListener;
            if (typedListener != null) typedListener.ExitDeleteStatement(this);
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitDeleteStatement(this);
            else return visitor.VisitChildren(this);
        }
    }
}
