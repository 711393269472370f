/*
 * Manages Task rows on a page whose MultiView shows a repeater list at index 0 and an edit form at
 * index 1. EditTaskId is kept in ViewState across postbacks and tells the save path whether to
 * update that task or insert a new one (0). Each handler opens its own database context.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PEM
{
    public partial class Tasks : System.Web.UI.Page
    {
        /// <summary>
        /// The getter unboxes directly, so reading it before any set throws; Page_Load seeds 0 on
        /// the first request.
        /// </summary>
        public int EditTaskId {
            get {
                return (int)ViewState["EditTaskId"];
            }
            set {
                ViewState["EditTaskId"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                EditTaskId = 0;
                LoadTasks();
            }
        }

        private void LoadTasks()
        {
            var PersonalExpenseDB = new PersonalExpenseDBEntities();
            var tasks = PersonalExpenseDB.Tasks.ToList();

            RepeaterTasks.DataSource = tasks;
            RepeaterTasks.DataBind();
        }

        /// <summary>
        /// Resetting EditTaskId makes the next save from the form insert instead of update.
        /// </summary>
        protected void ButtonCancelClick(object sender, EventArgs e)
        {
            MultiViewTask.ActiveViewIndex = 0;
            EditTaskId = 0;
        }

        protected void ButtonSaveClick(object sender, EventArgs e)
        {
            if (!IsValid)
            {
                return;
            }
            // Saving must come before ClearValues, which empties the text boxes AddNewTask reads.
            // LoadTasks runs last so the list shows the saved row.
            MultiViewTask.ActiveViewIndex = 0;
            AddNewTask();
            ClearValues();
            LoadTasks();
        }

        /// <summary>
        /// Example: after editing task 7, EditTaskId is 7, so row 7 gets the trimmed text and the
        /// id resets to 0. If row 7 is gone, nothing is written.
        /// </summary>
        private void AddNewTask()
        {
            //PersonalExpenseDB is my database context
            var PersonalExpenseDB = new PersonalExpenseDBEntities();
            Task task;
            if (EditTaskId > 0)
            {
                task = PersonalExpenseDB.Tasks.Where(p => p.ID == EditTaskId).SingleOrDefault();
                if (task != null)
                {
                    task.Description = TextBoxDescription.Text.Trim();
                    task.Title = TextBoxTitle.Text.Trim();
                }

                EditTaskId = 0;
            }
            else
            {
                task = new Task() {
                    Description = TextBoxDescription.Text.Trim(),
                    Title = TextBoxTitle.Text.Trim()
                };

                PersonalExpenseDB.AddToTasks(task);
            }

            PersonalExpenseDB.SaveChanges(true);
        }

        private void ClearValues()
        {
            TextBoxDescription.Text = string.Empty;
            TextBoxTitle.Text = string.Empty;
        }

        protected void OnDeleteTask(object sender, CommandEventArgs e)
        {
            DeleteTask(e);
            LoadTasks();
        }

        private static void DeleteTask(CommandEventArgs e) {
            var PersonalExpenseDB = new PersonalExpenseDBEntities();

            // A missing row is ignored, so deleting an already removed task does nothing.
            int taskId = Convert.ToInt32(e.CommandArgument);
            var task = PersonalExpenseDB.Tasks.Where(p => p.ID == taskId).SingleOrDefault();

            if (task != null)
            {
                PersonalExpenseDB.DeleteObject(task);
                PersonalExpenseDB.SaveChanges();
            }
        }

        protected void OnEditTask(object sender, CommandEventArgs e)
        {
            MultiViewTask.ActiveViewIndex = 1;
            PopulateEditingTask(e);
        }

        private void PopulateEditingTask(CommandEventArgs e)
        {
            int taskId = Convert.ToInt32(e.CommandArgument);
            var PersonalExpenseDB = new PersonalExpenseDBEntities();
            var task = PersonalExpenseDB.Tasks.Where(p => p.ID == taskId).SingleOrDefault();
            if (task != null)
            {
                TextBoxTitle.Text = task.Title;
                TextBoxDescription.Text = task.Description;
            }
            // This is set even when no row was found; the later save then finds nothing and writes
            // nothing.
            EditTaskId = taskId;
        }

        protected void OnAddNewTask(object sender, CommandEventArgs e)
        {
            MultiViewTask.ActiveViewIndex = 1;
        }
    }
}
