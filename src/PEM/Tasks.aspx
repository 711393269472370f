<%@ Page Title="Tasks" Language="C#" MasterPageFile="~/MasterPages/Site.Master" AutoEventWireup="true" CodeBehind="Tasks.aspx.cs" Inherits="PEM.Tasks" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:MultiView ID="MultiViewTask" runat="server" ActiveViewIndex="0">
        <asp:View ID="ViewList" runat="server">
            <asp:Button ID="ButtonAddNewTask" runat="server" Text="Add new task" OnCommand="OnAddNewTask" />
            <asp:Repeater ID="RepeaterTasks" runat="server">
                <ItemTemplate>
                    <div>
                        <h3><%# Eval("Title") %></h3>
                        <p><%# Eval("Description") %></p>
                        <asp:LinkButton ID="LinkButtonEdit" runat="server" Text="Edit" CommandArgument='<%# Eval("ID") %>' OnCommand="OnEditTask" />
                        <asp:LinkButton ID="LinkButtonDelete" runat="server" Text="Delete" CommandArgument='<%# Eval("ID") %>' OnCommand="OnDeleteTask" />
                    </div>
                </ItemTemplate>
            </asp:Repeater>
        </asp:View>
        <asp:View ID="ViewNew" runat="server">
            <p>
                Title<br />
                <asp:TextBox ID="TextBoxTitle" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBoxTitle" ErrorMessage="Title is required" />
            </p>
            <p>
                Description<br />
                <asp:TextBox ID="TextBoxDescription" runat="server" TextMode="MultiLine" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBoxDescription" ErrorMessage="Description is required" />
            </p>
            <asp:Button ID="ButtonCancel" runat="server" Text="Cancel" OnClick="ButtonCancelClick" CausesValidation="false" />
            <asp:Button ID="ButtonSave" runat="server" Text="Save" OnClick="ButtonSaveClick" />
        </asp:View>
    </asp:MultiView>
</asp:Content>
