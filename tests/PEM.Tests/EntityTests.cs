/*
 * Checks that the entity classes keep both sides of a link in step. Assigning an expense's User or
 * Category must add the expense to that object's Expense collection and copy the ID into the
 * matching foreign key, and assigning null must undo both. The second test requires that a foreign
 * key cannot be set directly while its reference is assigned, which LINQ to SQL reports with
 * ForeignKeyReferenceAlreadyHasValueException.
 */
using System.Data.Linq;
using Xunit;

namespace PEM.Tests
{
    public class EntityTests
    {
        [Fact]
        public void LinkingAnExpenseKeepsBothEndsInStep()
        {
            var user = new User { ID = 1 };
            var category = new Category { ID = 2 };
            var expense = new Expense();

            expense.User = user;
            expense.Category = category;
            // Adding to user.Category must also set category.User and category.UserID, as the
            // asserts on the category below check.
            user.Category.Add(category);

            Assert.Contains(expense, user.Expense);
            Assert.Contains(expense, category.Expense);
            Assert.Equal(1, expense.UserID);
            Assert.Equal(2, expense.CategoryID);
            Assert.Same(user, category.User);
            Assert.Equal(1, category.UserID);

            expense.User = null;
            expense.Category = null;
            Assert.DoesNotContain(expense, user.Expense);
            Assert.DoesNotContain(expense, category.Expense);
            Assert.Equal(0, expense.UserID);
            Assert.Equal(0, expense.CategoryID);
        }

        [Fact]
        public void ChangingAKeyWhileItsReferenceIsSetThrows()
        {
            var user = new User { ID = 1 };
            var category = new Category { ID = 2, User = user };
            var expense = new Expense { User = user, Category = category };

            // The value 3 differs from the referenced IDs, so each setter has to refuse the change
            // rather than treat it as a no-op.
            Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => expense.UserID = 3);
            Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => expense.CategoryID = 3);
            Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => category.UserID = 3);
        }
    }
}
