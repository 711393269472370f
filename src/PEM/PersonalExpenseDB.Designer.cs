using System.Data.Objects;

namespace PEM
{
    public partial class PersonalExpenseDBEntities : ObjectContext
    {
        public PersonalExpenseDBEntities() : base("name=PersonalExpenseDBEntities", "PersonalExpenseDBEntities")
        {
        }

        public ObjectSet<Task> Tasks
        {
            get
            {
                if ((_Tasks == null))
                {
                    _Tasks = base.CreateObjectSet<Task>("Tasks");
                }
                return _Tasks;
            }
        }
        private ObjectSet<Task> _Tasks;

        public void AddToTasks(Task task)
        {
            base.AddObject("Tasks", task);
        }
    }

    public partial class Task
    {
        public int ID { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }
    }
}
