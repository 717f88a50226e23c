/*
 * Recognizes constraint clauses, column type expressions and the start of query statements for
 * HiveParser, with each method a recursive-descent rule on the ANTLR runtime. Each rule pushes its
 * own context with EnterRule, consumes tokens with Match or calls other rules, and pops with
 * ExitRule in a finally block, so the context stack stays balanced when parsing fails. Type rules
 * recurse through type_db_col, which dispatches to the primitive, list, struct, map and union
 * rules, so types can nest inside one another. Query rules pass from queryStatementExpression
 * through an optional with clause into either a from-first statement chained by set operators or a
 * regular body. Each common table expression re-enters queryStatementExpression.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;


public partial class HiveParser : Parser {
	/// <summary>
	/// Parses an optional named prefix (token 290 then an identifier), then token 289, a table
	/// name, one column name between 336 and 337, and optional trailing options.
	/// </summary>
	[RuleVersion(0)]
	public AlterForeignKeyConstraintContext alterForeignKeyConstraint() {
		// The new context is parented to the current Context and records the invoking State, so
		// error messages and tree walks can locate where this rule was entered.
		AlterForeignKeyConstraintContext _localctx = new AlterForeignKeyConstraintContext(Context, State);
		// 402 is the ATN state passed for this rule and RULE_alterForeignKeyConstraint its rule
		// index; EnterRule makes the new context current and attaches it to the parse tree.
		EnterRule(_localctx, 402, RULE_alterForeignKeyConstraint);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// State records the ATN position before the decision, and Sync lets the error strategy
			// try to recover from an unexpected token before the optional part is decided.
			State = 2531;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Only a lookahead of 290 enters the optional prefix; any other token goes straight to
			// the mandatory Match of 289, which hands a mismatch to the error strategy.
			if (_la==290) {
				{
				State = 2529; Match(290);
				State = 2530; identifier();
				}
			}

			State = 2533; Match(289);
			State = 2534; tableName();
			State = 2535; Match(336);
			State = 2536; columnName();
			State = 2537; Match(337);
			State = 2539;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Options are parsed only when the next token is 7, 125, 126 or 291; any other token
			// ends the rule with no options, so the clause is complete without them.
			if (_la==7 || _la==125 || _la==126 || _la==291) {
				{
				State = 2538; constraintOptsAlter();
				}
			}

			}
		}
		catch (RecognitionException re) {
			// On a syntax error the exception is kept on the context, reported, and passed to the
			// strategy's recovery. The partly filled context is still returned, so callers must
			// check exception rather than assume a complete subtree.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule runs on both success and failure, restoring the parent context so the next
			// rule attaches to the right node.
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Uses the same optional named prefix as alterForeignKeyConstraint, then the two-token
	/// sequence from tableConstraintPrimaryKey, then the same optional trailing options guarded by
	/// 7, 125, 126 and 291.
	/// </summary>
	[RuleVersion(0)]
	public AlterColConstraintContext alterColConstraint() {
		AlterColConstraintContext _localctx = new AlterColConstraintContext(Context, State);
		EnterRule(_localctx, 404, RULE_alterColConstraint);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2543;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==290) {
				{
				State = 2541; Match(290);
				State = 2542; identifier();
				}
			}

			State = 2545; tableConstraintPrimaryKey();
			State = 2547;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==7 || _la==125 || _la==126 || _la==291) {
				{
				State = 2546; constraintOptsAlter();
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
	/// Matches exactly token 287 and then token 297, with no choice points, so any other sequence
	/// goes to the error strategy.
	/// </summary>
	[RuleVersion(0)]
	public TableConstraintPrimaryKeyContext tableConstraintPrimaryKey() {
		TableConstraintPrimaryKeyContext _localctx = new TableConstraintPrimaryKeyContext(Context, State);
		EnterRule(_localctx, 406, RULE_tableConstraintPrimaryKey);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2549; Match(287);
			State = 2550; Match(297);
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
	/// Parses enableValidateSpecification and then relySpecification, and both are mandatory. The
	/// body is the same as constraintOptsAlter, but the separate rule index 408 gives it its own
	/// context type, so listeners can tell the two apart.
	/// </summary>
	[RuleVersion(0)]
	public ConstraintOptsCreateContext constraintOptsCreate() {
		ConstraintOptsCreateContext _localctx = new ConstraintOptsCreateContext(Context, State);
		EnterRule(_localctx, 408, RULE_constraintOptsCreate);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2552; enableValidateSpecification();
			State = 2553; relySpecification();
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
	/// Runs the same two sub-rules as constraintOptsCreate; callers in this file reach it only
	/// after checking that the lookahead is 7, 125, 126 or 291.
	/// </summary>
	[RuleVersion(0)]
	public ConstraintOptsAlterContext constraintOptsAlter() {
		ConstraintOptsAlterContext _localctx = new ConstraintOptsAlterContext(Context, State);
		EnterRule(_localctx, 410, RULE_constraintOptsAlter);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2555; enableValidateSpecification();
			State = 2556; relySpecification();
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
	/// Parses a name, token 333 and a full column type, then an optional pair of 76 followed by
	/// 362; if the next token after the type is not 76, the rule ends there.
	/// </summary>
	[RuleVersion(0)]
	public ColumnNameColonTypeContext columnNameColonType() {
		ColumnNameColonTypeContext _localctx = new ColumnNameColonTypeContext(Context, State);
		EnterRule(_localctx, 412, RULE_columnNameColonType);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2558; identifier();
			State = 2559; Match(333);
			State = 2560; colType();
			State = 2563;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==76) {
				{
				State = 2561; Match(76);
				State = 2562; Match(362);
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
	/// Wraps type_db_col so that the type gets its own ColTypeContext node; colTypeList and
	/// columnNameColonType both go through it.
	/// </summary>
	[RuleVersion(0)]
	public ColTypeContext colType() {
		ColTypeContext _localctx = new ColTypeContext(Context, State);
		EnterRule(_localctx, 414, RULE_colType);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2565; type_db_col();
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
	/// Parses one or more colType entries separated by 334. For three types, the first is read
	/// directly and the while loop runs twice, re-reading the lookahead after each pass and
	/// stopping at the first token that is not 334.
	/// </summary>
	[RuleVersion(0)]
	public ColTypeListContext colTypeList() {
		ColTypeListContext _localctx = new ColTypeListContext(Context, State);
		EnterRule(_localctx, 416, RULE_colTypeList);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2567; colType();
			State = 2572;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==334) {
				{
				{
				State = 2568; Match(334);
				State = 2569; colType();
				}
				}
				State = 2574;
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
	public Type_db_colContext type_db_col() {
		Type_db_colContext _localctx = new Type_db_colContext(Context, State);
		EnterRule(_localctx, 418, RULE_type_db_col);
		try {
			// The first token alone decides the alternative, so a plain switch on LA(1) is enough.
			// The primitive case list equals the set of first tokens of primitiveType's
			// alternatives (84 is left out because it only follows 83), and the two lists must be
			// changed together.
			State = 2580;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 77:
			case 78:
			case 79:
			case 80:
			case 81:
			case 82:
			case 83:
			case 85:
			case 86:
			case 87:
			case 88:
			case 92:
			case 93:
			case 94:
			case 95:
			case 206:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2575; primitiveType();
				}
				break;
			// List, struct, map and union each begin with their own token (96 to 99), and each of
			// those rules calls back into the type rules, so a list of maps, for example, parses
			// by recursion.
			case 96:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2576; listType();
				}
				break;
			case 97:
				EnterOuterAlt(_localctx, 3);
				{
				State = 2577; structType();
				}
				break;
			case 98:
				EnterOuterAlt(_localctx, 4);
				{
				State = 2578; mapType();
				}
				break;
			case 99:
				EnterOuterAlt(_localctx, 5);
				{
				State = 2579; unionType();
				}
				break;
			// A first token outside all five sets throws NoViableAltException, which the catch
			// reports and recovers from, returning the context with no child type.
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
	public PrimitiveTypeContext primitiveType() {
		PrimitiveTypeContext _localctx = new PrimitiveTypeContext(Context, State);
		EnterRule(_localctx, 420, RULE_primitiveType);
		int _la;
		try {
			State = 2621;
			ErrorHandler.Sync(this);
			// Decision 271 needs adaptive prediction because one lookahead token cannot separate
			// every alternative: alternatives 10 and 12 both start with 87, and only the tokens
			// after it (149, 48, 89, 90) select the longer form.
			switch ( Interpreter.AdaptivePredict(TokenStream,271,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2582; Match(78);
				}
				break;

			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2583; Match(79);
				}
				break;

			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 2584; Match(80);
				}
				break;

			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 2585; Match(81);
				}
				break;

			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 2586; Match(77);
				}
				break;

			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 2587; Match(82);
				}
				break;

			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 2588; Match(83);
				// Token 84 is optional after 83; when it is absent the alternative consists of
				// token 83 alone.
				State = 2590;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==84) {
					{
					State = 2589; Match(84);
					}
				}

				}
				break;

			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 2592; Match(85);
				}
				break;

			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 2593; Match(86);
				}
				break;

			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 2594; Match(87);
				}
				break;

			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 2595; Match(88);
				}
				break;

			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 2596; Match(87);
				State = 2597; Match(149);
				State = 2598; Match(48);
				State = 2599; Match(89);
				State = 2600; Match(90);
				}
				break;

			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 2601; Match(93);
				}
				break;

			case 14:
				EnterOuterAlt(_localctx, 14);
				{
				State = 2602; Match(206);
				}
				break;

			case 15:
				EnterOuterAlt(_localctx, 15);
				{
				State = 2603; Match(92);
				// After 92 an optional parenthesized group may follow: 336, one 367, optionally
				// 334 and a second 367, then 337. The accepted forms are therefore 92 alone, 92
				// (367) and 92 (367, 367).
				State = 2611;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==336) {
					{
					State = 2604; Match(336);
					State = 2605; Match(367);
					State = 2608;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==334) {
						{
						State = 2606; Match(334);
						State = 2607; Match(367);
						}
					}

					State = 2610; Match(337);
					}
				}

				}
				break;

			case 16:
				EnterOuterAlt(_localctx, 16);
				{
				// Unlike alternative 15, alternatives 16 and 17 require the parenthesized single
				// 367 after 95 or 94, and have no bare form.
				State = 2613; Match(95);
				State = 2614; Match(336);
				State = 2615; Match(367);
				State = 2616; Match(337);
				}
				break;

			case 17:
				EnterOuterAlt(_localctx, 17);
				{
				State = 2617; Match(94);
				State = 2618; Match(336);
				State = 2619; Match(367);
				State = 2620; Match(337);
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
	/// Parses 96, then 346, one element type through type_db_col, then 348; because the element can
	/// be any type_db_col, list types can contain further lists.
	/// </summary>
	[RuleVersion(0)]
	public ListTypeContext listType() {
		ListTypeContext _localctx = new ListTypeContext(Context, State);
		EnterRule(_localctx, 422, RULE_listType);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2623; Match(96);
			State = 2624; Match(346);
			State = 2625; type_db_col();
			State = 2626; Match(348);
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
	/// Fields come from columnNameColonTypeList between 346 and 348, so each field carries a name
	/// as well as a type, unlike unionType.
	/// </summary>
	[RuleVersion(0)]
	public StructTypeContext structType() {
		StructTypeContext _localctx = new StructTypeContext(Context, State);
		EnterRule(_localctx, 424, RULE_structType);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2628; Match(97);
			State = 2629; Match(346);
			State = 2630; columnNameColonTypeList();
			State = 2631; Match(348);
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
	/// The key is limited to primitiveType, while the value after 334 can be any type_db_col. A map
	/// keyed by a list is therefore rejected, but a map whose value is a struct is accepted.
	/// </summary>
	[RuleVersion(0)]
	public MapTypeContext mapType() {
		MapTypeContext _localctx = new MapTypeContext(Context, State);
		EnterRule(_localctx, 426, RULE_mapType);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2633; Match(98);
			State = 2634; Match(346);
			State = 2635; primitiveType();
			State = 2636; Match(334);
			State = 2637; type_db_col();
			State = 2638; Match(348);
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
	/// Members are a colTypeList of one or more bare types between 346 and 348, with no field
	/// names.
	/// </summary>
	[RuleVersion(0)]
	public UnionTypeContext unionType() {
		UnionTypeContext _localctx = new UnionTypeContext(Context, State);
		EnterRule(_localctx, 428, RULE_unionType);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2640; Match(99);
			State = 2641; Match(346);
			State = 2642; colTypeList();
			State = 2643; Match(348);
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
	public SetOperatorContext setOperator() {
		SetOperatorContext _localctx = new SetOperatorContext(Context, State);
		EnterRule(_localctx, 430, RULE_setOperator);
		int _la;
		try {
			State = 2669;
			ErrorHandler.Sync(this);
			// Decision 276 needs adaptive prediction because each leading token (54, 177, 55, 175)
			// starts two alternatives: one followed by 3, and one with an optional 24. For
			// example, 54 then 3 selects alternative 1, while 54 then 24, or 54 alone, selects
			// alternative 2.
			switch ( Interpreter.AdaptivePredict(TokenStream,276,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2645; Match(54);
				State = 2646; Match(3);
				}
				break;

			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2647; Match(54);
				State = 2649;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==24) {
					{
					State = 2648; Match(24);
					}
				}

				}
				break;

			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 2651; Match(177);
				State = 2652; Match(3);
				}
				break;

			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 2653; Match(177);
				State = 2655;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==24) {
					{
					State = 2654; Match(24);
					}
				}

				}
				break;

			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 2657; Match(55);
				State = 2658; Match(3);
				}
				break;

			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 2659; Match(55);
				State = 2661;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==24) {
					{
					State = 2660; Match(24);
					}
				}

				}
				break;

			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 2663; Match(175);
				State = 2664; Match(3);
				}
				break;

			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 2665; Match(175);
				State = 2667;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==24) {
					{
					State = 2666; Match(24);
					}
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
	public QueryStatementExpressionContext queryStatementExpression() {
		QueryStatementExpressionContext _localctx = new QueryStatementExpressionContext(Context, State);
		EnterRule(_localctx, 432, RULE_queryStatementExpression);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2672;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// A leading 149 opens a withClause; otherwise the body is parsed directly, and the
			// query gets no WithClauseContext child.
			if (_la==149) {
				{
				State = 2671; withClause();
				}
			}

			State = 2674; queryStatementExpressionBody();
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
	public QueryStatementExpressionBodyContext queryStatementExpressionBody() {
		QueryStatementExpressionBodyContext _localctx = new QueryStatementExpressionBodyContext(Context, State);
		EnterRule(_localctx, 434, RULE_queryStatementExpressionBody);
		try {
			State = 2678;
			ErrorHandler.Sync(this);
			// Token 21 leads to the from-first form, and 23, 25, 98, 100 or 336 lead to
			// regularBody. Any other first token throws NoViableAltException, which the catch
			// reports and recovers from.
			switch (TokenStream.LA(1)) {
			case 21:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2676; fromStatement();
				}
				break;
			case 23:
			case 25:
			case 98:
			case 100:
			case 336:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2677; regularBody();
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
	/// Reads 149 and then one or more cteStatement entries separated by 334; with two entries the
	/// loop body runs once.
	/// </summary>
	[RuleVersion(0)]
	public WithClauseContext withClause() {
		WithClauseContext _localctx = new WithClauseContext(Context, State);
		EnterRule(_localctx, 436, RULE_withClause);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2680; Match(149);
			State = 2681; cteStatement();
			State = 2686;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==334) {
				{
				{
				State = 2682; Match(334);
				State = 2683; cteStatement();
				}
				}
				State = 2688;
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
	/// Parses an identifier, then 22, then a query between 336 and 337. The inner
	/// queryStatementExpression can itself begin with 149, so with clauses can nest inside a common
	/// table expression.
	/// </summary>
	[RuleVersion(0)]
	public CteStatementContext cteStatement() {
		CteStatementContext _localctx = new CteStatementContext(Context, State);
		EnterRule(_localctx, 438, RULE_cteStatement);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2689; identifier();
			State = 2690; Match(22);
			State = 2691; Match(336);
			State = 2692; queryStatementExpression();
			State = 2693; Match(337);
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
	public FromStatementContext fromStatement() {
		FromStatementContext _localctx = new FromStatementContext(Context, State);
		EnterRule(_localctx, 440, RULE_fromStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2695; singleFromStatement();
			State = 2701;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The loop tokens 54, 55, 175 and 177 are exactly the first tokens of setOperator's
			// alternatives, so each pass reads one operator and one more singleFromStatement. The
			// two token sets must change together.
			while (_la==54 || _la==55 || _la==175 || _la==177) {
				{
				{
				State = 2696; setOperator();
				State = 2697; singleFromStatement();
				}
				}
				State = 2703;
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
	public SingleFromStatementContext singleFromStatement() {
		SingleFromStatementContext _localctx = new SingleFromStatementContext(Context, State);
		EnterRule(_localctx, 442, RULE_singleFromStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2704; fromClause();
			State = 2706;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The do-while requires at least one body after the from clause. More bodies follow
			// while the lookahead is 23, 25, 98 or 100, which is the set that starts regularBody
			// in queryStatementExpressionBody without 336.
			do {
				{
				{
				State = 2705; body();
				}
				}
				State = 2708;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			} while ( _la==23 || _la==25 || _la==98 || _la==100 );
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
