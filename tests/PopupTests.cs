/*
 * Checks PopupManager's queue together with PopupContainer. A queued popup appears as the
 * container's child after a delay, and each OpenNextPopup shows at most one queued popup. A
 * missing container keeps the popup queued, and the vote popup is queued on the third main-menu
 * load after an animal opened. The rate button drives VotingController, with a local
 * FeedbackServer reached through a proxy so the feedback post can be read.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupTests : GameTest
{
	private static Transform Container { get { return PopupContainer.Instance.transform; } }

	private static int LitStars(VotingController vote)
	{
		// A star counts as lit when its texture is the enabled sprite's texture.
		return vote.Stars.Count(s => s.texture == vote.EnabledStarSprite.texture);
	}

	private static VotingController TapRateButton()
	{
		GameScene.PopupButton.GetComponent<Button>().onClick.Invoke();
		// The newest popup is the container's last child.
		return Container.GetChild(Container.childCount - 1).GetComponent<VotingController>();
	}

	[Fact]
	public void QueuedPopupShowsUnderTheContainerAfterTheDelayAndAClickClosesIt()
	{
		var info = new PopupController.ShowInfo();
		PopupManager.Instance.AddPopupToQueue(PopupManager.TPopupType.Vote, info, true);
		// The popup is not shown 0.2 s after queueing but is by 0.4 s, so its delay lies between
		// the two.
		Engine.Run(0.2f);
		Assert.Equal(0, Container.childCount);
		Engine.Run(0.2f);
		var popup = Container.GetChild(0).GetComponent<VotingController>();
		Assert.Same(info, popup.Info);
		Assert.True(popup.gameObject.activeSelf);

		// Clicking the container itself closes the open popup and removes it from the container.
		PopupContainer.Instance.GetComponent<Button>().onClick.Invoke();
		Assert.Equal(0, Container.childCount);
	}

	[Fact]
	public void EachOpenNextPopupShowsOneQueuedPopup()
	{
		PopupManager.Instance.AddPopupToQueue(PopupManager.TPopupType.Vote, null);
		PopupManager.Instance.AddPopupToQueue(PopupManager.TPopupType.Vote, null);
		for (int shown = 1; shown <= 3; shown++)
		{
			PopupManager.Instance.OpenNextPopup();
			Engine.Run(0.4f);
			// Only two popups are queued, so the third OpenNextPopup adds nothing and the count
			// stays at two.
			Assert.Equal(System.Math.Min(shown, 2), Container.childCount);
		}
	}

	[Fact]
	public void WithoutAContainerThePopupStaysQueuedAndTheErrorIsLogged()
	{
		Object.Destroy(PopupContainer.Instance.gameObject);
		PopupManager.Instance.AddPopupToQueue(PopupManager.TPopupType.Vote, null, true);
		Engine.Run(0.4f);
		// With no container, the manager logs the error once and keeps the popup queued.
		Assert.Single(Lines("Error: Add PopupContainer to scene."));

		// Loading the main menu again brings a container, and the popup still waiting in the queue
		// is shown under it.
		GameScene.LoadMainMenu();
		Engine.Run(0.4f);
		Assert.Equal(1, Container.childCount);
	}

	[Fact]
	public void ThirdMainMenuLoadAfterAnAnimalOpenedQueuesTheVoteForTheNextLoad()
	{
		// Marking the first animal as just opened makes main-menu loads count. Loads one to three
		// show nothing, and the vote queued on the third appears after the fourth.
		FeedPlayerProgress.Instance.animals[0].isJustOpened = true;
		for (int load = 1; load <= 4; load++)
		{
			GameScene.LoadMainMenu();
			Engine.Run(0.4f);
			Assert.Equal(load == 4 ? 1 : 0, Container.childCount);
		}
		Assert.NotNull(Container.GetChild(0).GetComponent<VotingController>());
	}

	[Fact]
	public void NavigationButtonOpensItsPopupUnderTheContainer()
	{
		var vote = TapRateButton();
		Assert.True(vote.gameObject.activeSelf);
		Assert.Null(vote.Info);
		Assert.Equal(0, LitStars(vote));
	}

	[Fact]
	public void LowVoteShowsTheFormThatSendsLettersOfThreeCharactersOrMore()
	{
		var letters = new StringWriter();
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		// Serve writes each received letter to the synchronized writer. DefaultProxy is pointed at
		// this server so the WWW post lands here, and both are restored in finally.
		_ = FeedbackServer.Serve(server, TextWriter.Synchronized(letters));
		var proxy = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy("http://" + server.LocalEndpoint);
		try
		{
			var vote = TapRateButton();
			// Index 1 lights two stars, and the send form replaces the vote panel only after about
			// a second.
			vote.Voting(1);
			Assert.Equal(2, LitStars(vote));
			Assert.False(vote.SendPanel.activeSelf);
			Engine.Run(1.1f);
			Assert.True(vote.SendPanel.activeSelf);
			Assert.False(vote.VotePanel.activeSelf);

			// A two-character text sends nothing.
			vote.InputText.text = "ok";
			vote.Confirm();
			Engine.Run(0.1f);
			Assert.Equal("", letters.ToString());

			// Ten characters pass the length check, so a letter is posted whose body holds the
			// text followed by the app version.
			vote.InputText.text = "Great game";
			vote.Confirm();
			Engine.Run(0.1f);
			Assert.Contains("Subject: [Отзыв] ", letters.ToString());
			Assert.Contains("Body: Great game<br><br><br>Apk version: ", letters.ToString());
		}
		finally
		{
			HttpClient.DefaultProxy = proxy;
			server.Stop();
		}
	}

	[Fact]
	public void HighVoteLightsFiveStarsAndOpensTheStore()
	{
		var vote = TapRateButton();
		// Index 4 lights all five stars, shows the OK mark and opens the store address exactly
		// once.
		vote.Voting(4);
		Assert.Equal(5, LitStars(vote));
		Assert.True(vote.OkEnabled.activeSelf);
		Assert.Single(Lines("OpenURL " + vote.LikeGameUrlAndroid));
	}
}
