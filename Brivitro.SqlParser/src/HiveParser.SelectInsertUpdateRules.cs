using System;
using Antlr4.Runtime;
using Brivitro.Antlr.Languages.Languages.Antlr4;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {
	[RuleVersion(0)]
	public RegularBodyContext regularBody() {
		RegularBodyContext _localctx = new RegularBodyContext(Context, State);
		EnterRule(_localctx, 444, RULE_regularBody);
		try {
			State = 2716;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case KW_INSERT:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2710;
				insertClause();
				State = 2713;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case KW_SELECT:
				case KW_MAP:
				case KW_REDUCE:
				case LPAREN:
					{
					State = 2711;
					selectStatement();
					}
					break;
				case KW_VALUES:
					{
					State = 2712;
					valuesClause();
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case KW_SELECT:
			case KW_MAP:
			case KW_REDUCE:
			case LPAREN:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2715;
				selectStatement();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AtomSelectStatementContext atomSelectStatement() {
		AtomSelectStatementContext _localctx = new AtomSelectStatementContext(Context, State);
		EnterRule(_localctx, 446, RULE_atomSelectStatement);
		int _la;
		try {
			State = 2738;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case KW_SELECT:
			case KW_MAP:
			case KW_REDUCE:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2718;
				selectClause();
				State = 2720;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_FROM) {
					{
					State = 2719;
					fromClause();
					}
				}

				State = 2723;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_WHERE) {
					{
					State = 2722;
					whereClause();
					}
				}

				State = 2726;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_GROUP) {
					{
					State = 2725;
					groupByClause();
					}
				}

				State = 2729;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_HAVING) {
					{
					State = 2728;
					havingClause();
					}
				}

				State = 2732;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_WINDOW) {
					{
					State = 2731;
					window_clause();
					}
				}

				}
				break;
			case 336:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2734;
				Match(336);
				State = 2735;
				selectStatement();
				State = 2736;
				Match(337);
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public SelectStatementContext selectStatement() {
		SelectStatementContext _localctx = new SelectStatementContext(Context, State);
		EnterRule(_localctx, 448, RULE_selectStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2740;
			atomSelectStatement();
			State = 2742;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==54 || _la==55 || _la==175 || _la==177) {
				{
				State = 2741;
				setOpSelectStatement();
				}
			}

			State = 2745;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_ORDER) {
				{
				State = 2744;
				orderByClause();
				}
			}

			State = 2748;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_CLUSTER) {
				{
				State = 2747;
				clusterByClause();
				}
			}

			State = 2751;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_DISTRIBUTE) {
				{
				State = 2750;
				distributeByClause();
				}
			}

			State = 2754;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_SORT) {
				{
				State = 2753;
				sortByClause();
				}
			}

			State = 2757;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_LIMIT) {
				{
				State = 2756;
				limitClause();
				}
			}

			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public SetOpSelectStatementContext setOpSelectStatement() {
		SetOpSelectStatementContext _localctx = new SetOpSelectStatementContext(Context, State);
		EnterRule(_localctx, 450, RULE_setOpSelectStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2762;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			do {
				{
				{
				State = 2759;
				setOperator();
				State = 2760;
				atomSelectStatement();
				}
				}
				State = 2764;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			} while ( _la==54 || _la==55 || _la==175 || _la==177 );
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public SelectStatementWithCTEContext selectStatementWithCTE() {
		SelectStatementWithCTEContext _localctx = new SelectStatementWithCTEContext(Context, State);
		EnterRule(_localctx, 452, RULE_selectStatementWithCTE);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2767;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_WITH) {
				{
				State = 2766;
				withClause();
				}
			}

			State = 2769;
			selectStatement();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public BodyContext body() {
		BodyContext _localctx = new BodyContext(Context, State);
		EnterRule(_localctx, 454, RULE_body);
		int _la;
		try {
			State = 2834;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case KW_INSERT:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2771;
				insertClause();
				State = 2772;
				selectClause();
				State = 2774;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_LATERAL || _la==COMMA) {
					{
					State = 2773;
					lateralView();
					}
				}

				State = 2777;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_WHERE) {
					{
					State = 2776;
					whereClause();
					}
				}

				State = 2780;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_GROUP) {
					{
					State = 2779;
					groupByClause();
					}
				}

				State = 2783;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_HAVING) {
					{
					State = 2782;
					havingClause();
					}
				}

				State = 2786;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_WINDOW) {
					{
					State = 2785;
					window_clause();
					}
				}

				State = 2789;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_ORDER) {
					{
					State = 2788;
					orderByClause();
					}
				}

				State = 2792;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_CLUSTER) {
					{
					State = 2791;
					clusterByClause();
					}
				}

				State = 2795;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_DISTRIBUTE) {
					{
					State = 2794;
					distributeByClause();
					}
				}

				State = 2798;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_SORT) {
					{
					State = 2797;
					sortByClause();
					}
				}

				State = 2801;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_LIMIT) {
					{
					State = 2800;
					limitClause();
					}
				}

				}
				break;
			case KW_SELECT:
			case KW_MAP:
			case KW_REDUCE:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2803;
				selectClause();
				State = 2805;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_LATERAL || _la==COMMA) {
					{
					State = 2804;
					lateralView();
					}
				}

				State = 2808;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_WHERE) {
					{
					State = 2807;
					whereClause();
					}
				}

				State = 2811;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_GROUP) {
					{
					State = 2810;
					groupByClause();
					}
				}

				State = 2814;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_HAVING) {
					{
					State = 2813;
					havingClause();
					}
				}

				State = 2817;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_WINDOW) {
					{
					State = 2816;
					window_clause();
					}
				}

				State = 2820;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_ORDER) {
					{
					State = 2819;
					orderByClause();
					}
				}

				State = 2823;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_CLUSTER) {
					{
					State = 2822;
					clusterByClause();
					}
				}

				State = 2826;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_DISTRIBUTE) {
					{
					State = 2825;
					distributeByClause();
					}
				}

				State = 2829;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_SORT) {
					{
					State = 2828;
					sortByClause();
					}
				}

				State = 2832;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_LIMIT) {
					{
					State = 2831;
					limitClause();
					}
				}

				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public InsertClauseContext insertClause() {
		InsertClauseContext _localctx = new InsertClauseContext(Context, State);
		EnterRule(_localctx, 456, RULE_insertClause);
		int _la;
		try {
			State = 2854;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,322,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2836;
				Match(KW_INSERT);
				State = 2837;
				Match(KW_OVERWRITE);
				State = 2838;
				destination();
				State = 2840;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_IF) {
					{
					State = 2839;
					ifNotExists();
					}
				}

				}
				break;

			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2842;
				Match(KW_INSERT);
				State = 2843;
				Match(KW_INTO);
				State = 2845;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_TABLE) {
					{
					State = 2844;
					Match(KW_TABLE);
					}
				}

				State = 2847;
				tableOrPartition();
				State = 2852;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,321,Context) ) {
				case 1:
					{
					State = 2848;
					Match(LPAREN);
					State = 2849;
					columnNameList();
					State = 2850;
					Match(RPAREN);
					}
					break;
				}
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public DestinationContext destination() {
		DestinationContext _localctx = new DestinationContext(Context, State);
		EnterRule(_localctx, 458, RULE_destination);
		int _la;
		try {
			State = 2869;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case KW_LOCAL:
			case KW_DIRECTORY:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2857;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_LOCAL) {
					{
					State = 2856;
					Match(KW_LOCAL);
					}
				}

				State = 2859;
				Match(KW_DIRECTORY);
				State = 2860;
				Match(StringLiteral);
				State = 2862;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_ROW) {
					{
					State = 2861;
					tableRowFormat();
					}
				}

				State = 2865;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_STORED) {
					{
					State = 2864;
					tableFileFormat();
					}
				}

				}
				break;
			case KW_TABLE:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2867;
				Match(KW_TABLE);
				State = 2868;
				tableOrPartition();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public LimitClauseContext limitClause() {
		LimitClauseContext _localctx = new LimitClauseContext(Context, State);
		EnterRule(_localctx, 460, RULE_limitClause);
		try {
			State = 2881;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,328,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2871;
				Match(KW_LIMIT);
				State = 2874;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,327,Context) ) {
				case 1:
					{
					State = 2872;
					Match(Number);
					State = 2873;
					Match(COMMA);
					}
					break;
				}
				State = 2876;
				Match(Number);
				}
				break;

			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2877;
				Match(KW_LIMIT);
				State = 2878;
				Match(Number);
				State = 2879;
				Match(KW_OFFSET);
				State = 2880;
				Match(Number);
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public DeleteStatementContext deleteStatement() {
		DeleteStatementContext _localctx = new DeleteStatementContext(Context, State);
		EnterRule(_localctx, 462, RULE_deleteStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2883;
			Match(KW_DELETE);
			State = 2884;
			Match(KW_FROM);
			State = 2885;
			tableName();
			State = 2887;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_WHERE) {
				{
				State = 2886;
				whereClause();
				}
			}

			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public ColumnAssignmentClauseContext columnAssignmentClause() {
		ColumnAssignmentClauseContext _localctx = new ColumnAssignmentClauseContext(Context, State);
		EnterRule(_localctx, 464, RULE_columnAssignmentClause);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2889;
			tableOrColumn();
			State = 2890;
			Match(EQUAL);
			State = 2891;
			expression(0);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public SetColumnsClauseContext setColumnsClause() {
		SetColumnsClauseContext _localctx = new SetColumnsClauseContext(Context, State);
		EnterRule(_localctx, 466, RULE_setColumnsClause);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2893;
			Match(KW_SET);
			State = 2894;
			columnAssignmentClause();
			State = 2899;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 2895;
				Match(COMMA);
				State = 2896;
				columnAssignmentClause();
				}
				}
				State = 2901;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public UpdateStatementContext updateStatement() {
		UpdateStatementContext _localctx = new UpdateStatementContext(Context, State);
		EnterRule(_localctx, 468, RULE_updateStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2902;
			Match(KW_UPDATE);
			State = 2903;
			tableName();
			State = 2904;
			setColumnsClause();
			State = 2906;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_WHERE) {
				{
				State = 2905;
				whereClause();
				}
			}

			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public SqlTransactionStatementContext sqlTransactionStatement() {
		SqlTransactionStatementContext _localctx = new SqlTransactionStatementContext(Context, State);
		EnterRule(_localctx, 470, RULE_sqlTransactionStatement);
		try {
			State = 2912;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case KW_START:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2908;
				startTransactionStatement();
				}
				break;
			case KW_COMMIT:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2909;
				commitStatement();
				}
				break;
			case KW_ROLLBACK:
				EnterOuterAlt(_localctx, 3);
				{
				State = 2910;
				rollbackStatement();
				}
				break;
			case KW_SET:
				EnterOuterAlt(_localctx, 4);
				{
				State = 2911;
				setAutoCommitStatement();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public StartTransactionStatementContext startTransactionStatement() {
		StartTransactionStatementContext _localctx = new StartTransactionStatementContext(Context, State);
		EnterRule(_localctx, 472, RULE_startTransactionStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2914;
			Match(KW_START);
			State = 2915;
			Match(KW_TRANSACTION);
			State = 2924;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_ISOLATION || _la==KW_READ) {
				{
				State = 2916;
				transactionMode();
				State = 2921;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 2917;
					Match(COMMA);
					State = 2918;
					transactionMode();
					}
					}
					State = 2923;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				}
			}

			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public TransactionModeContext transactionMode() {
		TransactionModeContext _localctx = new TransactionModeContext(Context, State);
		EnterRule(_localctx, 474, RULE_transactionMode);
		try {
			State = 2928;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case KW_ISOLATION:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2926;
				isolationLevel();
				}
				break;
			case KW_READ:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2927;
				transactionAccessMode();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}
}
