/*
 * Tests that start the example scene through Host and check the viewport camera against its
 * markers and a logged mouse-down, then build sheet rows directly and check lookups by index and
 * by name.
 */
using System;
using System.IO;
using GoogleFu;
using UnityEngine;
using Xunit;

public class ViewAndRowsTests {
	[Fact]
	public void viewportCameraFollowsItsTwoMarkers() {
		Host.start();
		Camera camera = Host.find<Camera>("ViewportCamera");
		Assert.Equal(new Rect(0.3125f, 0.25f, 0.375f, 0.5f), camera.rect);
		Assert.Equal(0.5f, camera.orthographicSize);
		Host.find<UIViewport>("ViewportCamera").topLeft = null;
		ExampleScene.objects["BottomRight"].transform.position = new Vector3(5f, -5f, 0f);
		// Gives the scene time to update before the size is read again; the test expects it to
		// stay 0.5.
		Host.run("wait 0.02");
		Assert.Equal(0.5f, camera.orthographicSize);
	}

	[Fact]
	public void pickMeLogsAClick() {
		Host.start();
		Host.run("send PickMe OnMouseDown");
		Assert.Contains("Mouse Down", Host.log.ToString());
	}

	[Fact]
	public void sheetRowsGiveColumnsByIndexAndNameAndLogABadNumber() {
		// Console output is captured before any row is built, so the conversion error from the
		// monster row can be checked.
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		IGoogleFuRow tree = new MoveTreesRow("5", "Fire", "Fire Tree");
		Assert.Equal(3, tree.Length);
		Assert.Equal("Fire", tree[1]);
		Assert.Equal("Fire Tree", tree.GetStringData("DisplayName"));
		Assert.Equal("{id : 5} {name : Fire} {displayname : Fire Tree} ", tree.ToString());
		IGoogleFuRow battle = new NPCBattlesRow("1", "Rival", "Cave", "Kim", "Kim", "bg", "", "", "", "250", "Berry", "Battle");
		// The twelve values fill indexes 0 to 11, so index 12 falls past them and reads as empty.
		Assert.Equal("", battle[12]);
		Assert.Equal("", battle.GetStringData("nothing"));
		IGoogleFuRow monster = new NPCBattleMonstersRow("3", "Rival", "Pup", "", "12.5", "Berry", "a", "b", "c", "d", "calm");
		// "12.5" is not an int, so the upper-case name still finds the level, which reads "0" and
		// logs an error.
		Assert.Equal("0", monster.GetStringData("LEVEL"));
		Assert.Contains("Error: Failed To Convert level string: 12.5 to int", log.ToString());
		IGoogleFuRow data = new MoveTreeDataRow("1", "Fire", "0", "5", "Ember", "0", "4", "2", "left");
		Assert.Equal("4", data.GetStringDataByIndex(6));
	}
}
