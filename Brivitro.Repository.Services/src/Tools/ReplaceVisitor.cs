/*
 * Rewrites an expression tree, substituting one given node wherever another appears, such as a
 * lambda parameter.
 */
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Tools;

public class ReplaceVisitor : ExpressionVisitor
{
    private readonly Expression from, to;
    public ReplaceVisitor(Expression from, Expression to)
    {
        this.from = from;
        this.to = to;
    }
    public override Expression Visit(Expression node)
        => node == from ? to : base.Visit(node);
}
