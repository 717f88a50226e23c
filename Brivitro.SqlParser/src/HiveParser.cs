/*
 * Recursive-descent rule methods for a SQL-style statement language, built on the ANTLR runtime.
 * statements() reads the whole token stream as statements, each ended by a DELIMITER token,
 * accepts bare delimiters as empty statements, and then requires end of input. Control descends
 * from statement to explainStatement or execStatement, then into rules such as loadStatement,
 * exportStatement, importStatement and the three REPL rules, which share helpers like replConfigs
 * and replicationClause. Every rule method builds a context under the current Context, sets State
 * before each element and decides using a one-token switch, a bitset test or
 * Interpreter.AdaptivePredict. On a RecognitionException it records, reports and recovers, then
 * ExitRule pops the context, so a failed rule still returns its context.
 */
using System.IO;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;

public partial class HiveParser : Parser {
	/// <summary>
	/// Convenience constructor that sends the parser's normal and error output to the process
	/// console streams.
	/// </summary>
	public HiveParser(ITokenStream input)
		: this(input, System.Console.Out, System.Console.Error) { }

	/// <summary>
	/// Passes the token stream and both writers to the Parser base, then installs the prediction
	/// interpreter used by the AdaptivePredict calls below.
	/// </summary>
	public HiveParser(ITokenStream input, TextWriter output, TextWriter errorOutput)
		: base(input, output, errorOutput)
	{
		// explainStatement and execStatement rely on this interpreter for AdaptivePredict; it is
		// built over _ATN, decisionToDFA and sharedContextCache.
		Interpreter = new ParserATNSimulator(this, _ATN, decisionToDFA, sharedContextCache);
	}

	/// <summary>
	/// Top-level entry rule: it loops over statements and empty separators until the lookahead
	/// leaves their start set, then demands end of input. With an empty token stream the loop never
	/// runs and only Eof is matched.
	/// </summary>
	[RuleVersion(0)]
	public StatementsContext statements() {
		StatementsContext _localctx = new StatementsContext(Context, State);
		EnterRule(_localctx, 0, RULE_statements);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// State values record the grammar position the parser is at, so error reporting and
			// recovery in ErrorHandler know what was expected here.
			State = 758;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Membership test split into 64-bit windows that start at 0, 65, 143, 220 and 298.
			// Each clause subtracts its window start, uses & ~0x3f to check that the result lies
			// in 0..63, and then tests that bit of the mask. For example, with _la = 70 the
			// difference 70 - 65 = 5 passes, so bit 5 of the second mask decides. A negative
			// difference fails the range check because its high bits are set.
			while ((((_la) & ~0x3f) == 0 && ((1L << _la) & 504455934867677184L) != 0) || ((((_la - 65)) & ~0x3f) == 0 && ((1L << (_la - 65)) & 4503642577043845L) != 0) || ((((_la - 143)) & ~0x3f) == 0 && ((1L << (_la - 143)) & 577190829098012737L) != 0) || ((((_la - 220)) & ~0x3f) == 0 && ((1L << (_la - 220)) & 468391953449353233L) != 0) || ((((_la - 298)) & ~0x3f) == 0 && ((1L << (_la - 298)) & 412316860457L) != 0)) {
				{
				State = 756;
				ErrorHandler.Sync(this);
				// This switch has to accept every token the while test lets through. A token
				// allowed by the loop but missing here falls to default and throws
				// NoViableAltException.
				switch (TokenStream.LA(1)) {
				case 13:
				case KW_FROM:
				case 23:
				case 25:
				case 44:
				case 45:
				case KW_LOAD:
				case KW_EXPORT:
				case KW_IMPORT:
				case 65:
				case 67:
				case 72:
				case 73:
				case 98:
				case 100:
				case 117:
				case KW_EXPLAIN:
				case KW_WITH:
				case 155:
				case 173:
				case 186:
				case 187:
				case 190:
				case 192:
				case KW_ANALYZE:
				case 220:
				case 224:
				case 244:
				case 264:
				case 275:
				case 277:
				case 278:
				case 298:
				case 301:
				case KW_REPL:
				case LPAREN:
					{
					State = 752;
					statement();
					State = 753;
					// A separator is required after each statement, so input whose last statement
					// has no trailing DELIMITER fails here before Eof is reached.
					statementSeparator();
					}
					break;
				// A DELIMITER with no statement before it, such as the second of two consecutive
				// delimiters, is consumed as an empty statement.
				case DELIMITER:
					{
					State = 755;
					empty_();
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				State = 760;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			State = 761;
			// Eof is matched only after the loop exits, so a leftover token that cannot start a
			// statement is reported here instead of being ignored.
			Match(Eof);
			}
		}
		catch (RecognitionException re) {
			// Errors do not reach the caller. The exception is stored on the context, reported and
			// recovered from, so callers must check the returned context's exception field to
			// detect a failed parse. Every rule method below ends the same way.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule runs even after a failure, restoring Context to the parent rule so that
			// nesting stays consistent for the caller.
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Matches exactly one DELIMITER. statements() uses it after each statement, and empty_() uses
	/// it on its own.
	/// </summary>
	[RuleVersion(0)]
	public StatementSeparatorContext statementSeparator() {
		StatementSeparatorContext _localctx = new StatementSeparatorContext(Context, State);
		EnterRule(_localctx, 2, RULE_statementSeparator);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 763;
			Match(DELIMITER);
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

	/// <summary>
	/// An empty statement is only a separator, wrapped in its own context so that a bare delimiter
	/// appears as a separate node in the result.
	/// </summary>
	[RuleVersion(0)]
	public Empty_Context empty_() {
		Empty_Context _localctx = new Empty_Context(Context, State);
		EnterRule(_localctx, 4, RULE_empty_);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 765;
			statementSeparator();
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

	/// <summary>
	/// Chooses the alternative from the first token alone: KW_EXPLAIN leads to explainStatement,
	/// every other listed token leads to execStatement, and anything else throws
	/// NoViableAltException.
	/// </summary>
	[RuleVersion(0)]
	public StatementContext statement() {
		StatementContext _localctx = new StatementContext(Context, State);
		EnterRule(_localctx, 6, RULE_statement);
		try {
			State = 769;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case KW_EXPLAIN:
				EnterOuterAlt(_localctx, 1);
				{
				State = 767;
				explainStatement();
				}
				break;
			case 13:
			case KW_FROM:
			case 23:
			case 25:
			case 44:
			case 45:
			case KW_LOAD:
			case KW_EXPORT:
			case KW_IMPORT:
			case 65:
			case 67:
			case 72:
			case 73:
			case 98:
			case 100:
			case 117:
			case KW_WITH:
			case 155:
			case 173:
			case 186:
			case 187:
			case 190:
			case 192:
			case KW_ANALYZE:
			case 220:
			case 224:
			case 244:
			case 264:
			case 275:
			case 277:
			case 278:
			case 298:
			case 301:
			case KW_REPL:
			case LPAREN:
				EnterOuterAlt(_localctx, 2);
				{
				State = 768;
				execStatement();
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

	/// <summary>
	/// Parses KW_EXPLAIN followed either by zero or more options and an executable statement, or by
	/// token 259 and a query expression.
	/// </summary>
	[RuleVersion(0)]
	public ExplainStatementContext explainStatement() {
		ExplainStatementContext _localctx = new ExplainStatementContext(Context, State);
		EnterRule(_localctx, 8, RULE_explainStatement);
		int _alt;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 771;
			Match(KW_EXPLAIN);
			State = 781;
			ErrorHandler.Sync(this);
			// Besides the statement start tokens, the option keywords are accepted here because
			// options come before the statement.
			switch (TokenStream.LA(1)) {
			case 13:
			case KW_FROM:
			case 23:
			case 25:
			case 44:
			case 45:
			case KW_LOAD:
			case KW_EXPORT:
			case KW_IMPORT:
			case 65:
			case 67:
			case 72:
			case 73:
			case 98:
			case 100:
			case 117:
			case KW_EXTENDED:
			case KW_FORMATTED:
			case KW_DEPENDENCY:
			case KW_LOGICAL:
			case KW_WITH:
			case 155:
			case 173:
			case 186:
			case 187:
			case 190:
			case 192:
			case KW_ANALYZE:
			case 220:
			case 224:
			case 244:
			case KW_AUTHORIZATION:
			case KW_REOPTIMIZATION:
			case 264:
			case 275:
			case 277:
			case 278:
			case 298:
			case 301:
			case KW_REPL:
			case KW_VECTORIZATION:
			case LPAREN:
				{
				State = 775;
				ErrorHandler.Sync(this);
				// A single token cannot decide whether another option follows, because KW_ANALYZE
				// is both an explainOption alternative and an execStatement start token. Only
				// further lookahead tells the two apart.
				_alt = Interpreter.AdaptivePredict(TokenStream,3,Context);
				// Alternative 1 parses one more option, while 2 or INVALID_ALT_NUMBER ends the
				// list, after which execStatement has to follow. If 2 is predicted at once, there
				// are zero options.
				while ( _alt!=2 && _alt!=ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 772;
						explainOption();
						}
						}
					}
					State = 777;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,3,Context);
				}
				State = 778;
				execStatement();
				}
				break;
			// This branch takes no options, and after token 259 it accepts only
			// queryStatementExpression, not the wider execStatement.
			case 259:
				{
				State = 779;
				Match(259);
				State = 780;
				queryStatementExpression();
				}
				break;
			default:
				throw new NoViableAltException(this);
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

	/// <summary>
	/// Matches one option keyword, each keyword being its own alternative. Only KW_VECTORIZATION
	/// takes optional trailing parts.
	/// </summary>
	[RuleVersion(0)]
	public ExplainOptionContext explainOption() {
		ExplainOptionContext _localctx = new ExplainOptionContext(Context, State);
		EnterRule(_localctx, 10, RULE_explainOption);
		int _la;
		try {
			State = 797;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case KW_EXTENDED:
				EnterOuterAlt(_localctx, 1);
				{
				State = 783;
				Match(KW_EXTENDED);
				}
				break;
			case KW_FORMATTED:
				EnterOuterAlt(_localctx, 2);
				{
				State = 784;
				Match(KW_FORMATTED);
				}
				break;
			case KW_DEPENDENCY:
				EnterOuterAlt(_localctx, 3);
				{
				State = 785;
				Match(KW_DEPENDENCY);
				}
				break;
			case KW_LOGICAL:
				EnterOuterAlt(_localctx, 4);
				{
				State = 786;
				Match(KW_LOGICAL);
				}
				break;
			case KW_AUTHORIZATION:
				EnterOuterAlt(_localctx, 5);
				{
				State = 787;
				Match(KW_AUTHORIZATION);
				}
				break;
			case KW_ANALYZE:
				EnterOuterAlt(_localctx, 6);
				{
				State = 788;
				Match(KW_ANALYZE);
				}
				break;
			case KW_REOPTIMIZATION:
				EnterOuterAlt(_localctx, 7);
				{
				State = 789;
				Match(KW_REOPTIMIZATION);
				}
				break;
			case KW_VECTORIZATION:
				EnterOuterAlt(_localctx, 8);
				{
				State = 790;
				Match(KW_VECTORIZATION);
				// Both trailers are optional and their order is fixed: KW_ONLY is checked before
				// the detail token, so KW_ONLY placed after a detail token is left unconsumed
				// here.
				State = 792;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_ONLY) {
					{
					State = 791;
					vectorizationOnly();
					}
				}

				State = 795;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// This uses the same window test as vectorizatonDetail, so the detail rule is
				// entered only when that rule would accept the token.
				if (((((_la - 307)) & ~0x3f) == 0 && ((1L << (_la - 307)) & 15L) != 0)) {
					{
					State = 794;
					vectorizatonDetail();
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
	public VectorizationOnlyContext vectorizationOnly() {
		VectorizationOnlyContext _localctx = new VectorizationOnlyContext(Context, State);
		EnterRule(_localctx, 12, RULE_vectorizationOnly);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 799;
			Match(KW_ONLY);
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

	/// <summary>
	/// Consumes one token out of a small fixed set, so the context holds whichever of those tokens
	/// appeared.
	/// </summary>
	[RuleVersion(0)]
	public VectorizatonDetailContext vectorizatonDetail() {
		VectorizatonDetailContext _localctx = new VectorizatonDetailContext(Context, State);
		EnterRule(_localctx, 14, RULE_vectorizatonDetail);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 801;
			_la = TokenStream.LA(1);
			// The window starts at 307 and uses mask 15, whose low four bits are set. For _la =
			// 309, 309 - 307 = 2 passes the range check and bit 2 is set, so the token matches.
			// For _la = 311 the bit is 4, which is clear, so the token fails.
			if ( !(((((_la - 307)) & ~0x3f) == 0 && ((1L << (_la - 307)) & 15L) != 0)) ) {
			// A mismatch is handed to the error strategy inline. On a match, ReportMatch notifies
			// the strategy before Consume advances the stream.
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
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

	/// <summary>
	/// Dispatches to one of twelve statement kinds.
	/// </summary>
	[RuleVersion(0)]
	public ExecStatementContext execStatement() {
		ExecStatementContext _localctx = new ExecStatementContext(Context, State);
		EnterRule(_localctx, 16, RULE_execStatement);
		try {
			State = 815;
			ErrorHandler.Sync(this);
			// Full prediction is needed because several alternatives share a first token.
			// replDumpStatement, replLoadStatement and replStatusStatement all begin with KW_REPL,
			// so the choice depends on the KW_DUMP, KW_LOAD or KW_STATUS that follows. Results 1
			// to 12 map to the calls in order.
			switch ( Interpreter.AdaptivePredict(TokenStream,8,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 803;
				queryStatementExpression();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 804;
				loadStatement();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 805;
				exportStatement();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 806;
				importStatement();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 807;
				replDumpStatement();
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 808;
				replLoadStatement();
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 809;
				replStatusStatement();
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 810;
				ddlStatement();
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 811;
				deleteStatement();
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 812;
				updateStatement();
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 813;
				sqlTransactionStatement();
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 814;
				mergeStatement();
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

	/// <summary>
	/// Parses LOAD DATA [LOCAL] INPATH string [OVERWRITE] INTO TABLE target [input format], with
	/// each optional piece detected by one lookahead token.
	/// </summary>
	[RuleVersion(0)]
	public LoadStatementContext loadStatement() {
		LoadStatementContext _localctx = new LoadStatementContext(Context, State);
		EnterRule(_localctx, 18, RULE_loadStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 817;
			Match(KW_LOAD);
			State = 818;
			Match(KW_DATA);
			State = 820;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_LOCAL) {
				{
				State = 819;
				Match(KW_LOCAL);
				}
			}

			State = 822;
			Match(KW_INPATH);
			State = 823;
			Match(StringLiteral);
			State = 825;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_OVERWRITE) {
				{
				State = 824;
				Match(KW_OVERWRITE);
				}
			}

			State = 827;
			Match(KW_INTO);
			State = 828;
			Match(KW_TABLE);
			State = 829;
			tableOrPartition();
			State = 831;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The input format is tried only when KW_INPUTFORMAT follows the target; otherwise the
			// next token is left for the caller.
			if (_la==KW_INPUTFORMAT) {
				{
				State = 830;
				inputFileFormat();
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

	/// <summary>
	/// Parses FOR [METADATA] REPLICATION, then a string in parentheses. exportStatement enters it
	/// when KW_FOR follows the export path.
	/// </summary>
	[RuleVersion(0)]
	public ReplicationClauseContext replicationClause() {
		ReplicationClauseContext _localctx = new ReplicationClauseContext(Context, State);
		EnterRule(_localctx, 20, RULE_replicationClause);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 833;
			Match(KW_FOR);
			State = 835;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_METADATA) {
				{
				State = 834;
				Match(KW_METADATA);
				}
			}

			State = 837;
			Match(KW_REPLICATION);
			State = 838;
			Match(LPAREN);
			State = 839;
			Match(StringLiteral);
			State = 840;
			Match(RPAREN);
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

	/// <summary>
	/// Parses EXPORT TABLE target TO string, with an optional replication clause when KW_FOR
	/// follows.
	/// </summary>
	[RuleVersion(0)]
	public ExportStatementContext exportStatement() {
		ExportStatementContext _localctx = new ExportStatementContext(Context, State);
		EnterRule(_localctx, 22, RULE_exportStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 842;
			Match(KW_EXPORT);
			State = 843;
			Match(KW_TABLE);
			State = 844;
			tableOrPartition();
			State = 845;
			Match(KW_TO);
			State = 846;
			Match(StringLiteral);
			State = 848;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_FOR) {
				{
				State = 847;
				replicationClause();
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

	/// <summary>
	/// Parses IMPORT [[EXTERNAL] TABLE target] FROM path [location].
	/// </summary>
	[RuleVersion(0)]
	public ImportStatementContext importStatement() {
		ImportStatementContext _localctx = new ImportStatementContext(Context, State);
		EnterRule(_localctx, 24, RULE_importStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 850;
			Match(KW_IMPORT);
			State = 856;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The table part is entered on KW_TABLE or KW_EXTERNAL. After KW_EXTERNAL, KW_TABLE is
			// still required, so IMPORT EXTERNAL FROM fails at the KW_TABLE match.
			if (_la==KW_TABLE || _la==KW_EXTERNAL) {
				{
				State = 852;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_EXTERNAL) {
					{
					State = 851;
					Match(KW_EXTERNAL);
					}
				}

				State = 854;
				Match(KW_TABLE);
				State = 855;
				tableOrPartition();
				}
			}

			State = 858;
			Match(KW_FROM);
			// The source path token is kept in the context's path field, so callers can read it
			// without walking the children.
			State = 859;
			((ImportStatementContext)_localctx).path = Match(StringLiteral);
			State = 861;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_LOCATION) {
				{
				State = 860;
				tableLocation();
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

	/// <summary>
	/// Parses REPL DUMP name[.name] with an optional event range and optional WITH configs.
	/// </summary>
	[RuleVersion(0)]
	public ReplDumpStatementContext replDumpStatement() {
		ReplDumpStatementContext _localctx = new ReplDumpStatementContext(Context, State);
		EnterRule(_localctx, 26, RULE_replDumpStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 863;
			Match(KW_REPL);
			State = 864;
			Match(KW_DUMP);
			State = 865;
			identifier();
			State = 868;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==DOT) {
				{
				State = 866;
				Match(DOT);
				State = 867;
				identifier();
				}
			}

			State = 880;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Token 367 is matched after KW_FROM and again after the optional KW_TO and KW_LIMIT,
			// in that order. TO and LIMIT are looked for only inside the FROM branch, so a LIMIT
			// without FROM is not consumed by this rule.
			if (_la==KW_FROM) {
				{
				State = 870;
				Match(KW_FROM);
				State = 871;
				Match(367);
				State = 874;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_TO) {
					{
					State = 872;
					Match(KW_TO);
					State = 873;
					Match(367);
					}
				}

				State = 878;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_LIMIT) {
					{
					State = 876;
					Match(KW_LIMIT);
					State = 877;
					Match(367);
					}
				}

				}
			}

			State = 884;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_WITH) {
				{
				State = 882;
				Match(KW_WITH);
				State = 883;
				replConfigs();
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

	/// <summary>
	/// Parses REPL LOAD [name[.name]] FROM string [WITH configs]. Unlike replDumpStatement, the
	/// name is optional here.
	/// </summary>
	[RuleVersion(0)]
	public ReplLoadStatementContext replLoadStatement() {
		ReplLoadStatementContext _localctx = new ReplLoadStatementContext(Context, State);
		EnterRule(_localctx, 28, RULE_replLoadStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 886;
			Match(KW_REPL);
			State = 887;
			Match(KW_LOAD);
			State = 893;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The name is parsed only when the lookahead is in this multi-window token set, which
			// leads into identifier(). Otherwise parsing goes straight to the required KW_FROM.
			if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 8879127934246383616L) != 0) || ((((_la - 68)) & ~0x3f) == 0 && ((1L << (_la - 68)) & 3458763614599775565L) != 0) || ((((_la - 134)) & ~0x3f) == 0 && ((1L << (_la - 134)) & -2319580865570571373L) != 0) || ((((_la - 198)) & ~0x3f) == 0 && ((1L << (_la - 198)) & -4618828440659893195L) != 0) || ((((_la - 264)) & ~0x3f) == 0 && ((1L << (_la - 264)) & -244939057153L) != 0) || ((((_la - 328)) & ~0x3f) == 0 && ((1L << (_la - 328)) & 1099511627779L) != 0)) {
				{
				State = 888;
				identifier();
				State = 891;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==DOT) {
					{
					State = 889;
					Match(DOT);
					State = 890;
					identifier();
					}
				}

				}
			}

			State = 895;
			Match(KW_FROM);
			State = 896;
			Match(StringLiteral);
			State = 899;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_WITH) {
				{
				State = 897;
				Match(KW_WITH);
				State = 898;
				replConfigs();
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

	/// <summary>
	/// Wraps the config list in LPAREN and RPAREN; each of the three REPL rules calls it after
	/// KW_WITH.
	/// </summary>
	[RuleVersion(0)]
	public ReplConfigsContext replConfigs() {
		ReplConfigsContext _localctx = new ReplConfigsContext(Context, State);
		EnterRule(_localctx, 30, RULE_replConfigs);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 901;
			Match(LPAREN);
			State = 902;
			replConfigsList();
			State = 903;
			Match(RPAREN);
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

	/// <summary>
	/// Reads one or more keyValueProperty entries. The loop continues only while COMMA is the
	/// lookahead, and each consumed COMMA must be followed by another property.
	/// </summary>
	[RuleVersion(0)]
	public ReplConfigsListContext replConfigsList() {
		ReplConfigsListContext _localctx = new ReplConfigsListContext(Context, State);
		EnterRule(_localctx, 32, RULE_replConfigsList);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 905;
			keyValueProperty();
			State = 910;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 906;
				Match(COMMA);
				State = 907;
				keyValueProperty();
				}
				}
				State = 912;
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

	/// <summary>
	/// Parses REPL STATUS name[.name] [WITH configs], choosing each optional part with one
	/// lookahead token.
	/// </summary>
	[RuleVersion(0)]
	public ReplStatusStatementContext replStatusStatement() {
		ReplStatusStatementContext _localctx = new ReplStatusStatementContext(Context, State);
		EnterRule(_localctx, 34, RULE_replStatusStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 913;
			Match(KW_REPL);
			State = 914;
			Match(KW_STATUS);
			State = 915;
			identifier();
			State = 918;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==DOT) {
				{
				State = 916;
				Match(DOT);
				State = 917;
				identifier();
				}
			}

			State = 922;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==KW_WITH) {
				{
				State = 920;
				Match(KW_WITH);
				State = 921;
				replConfigs();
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
}
