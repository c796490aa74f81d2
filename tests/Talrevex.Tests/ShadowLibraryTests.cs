/*
 * Checks the helpers of ShadowLibrary through its LibraryManager instance, each test on a fresh
 * engine from PlayerTest: GUI rect scaling, switching renderers and colliders, two-axis distance,
 * multiIf, Base64 and AES strings, timed waitTimeEnd notifications and animation speed.
 */
using System.Security.Cryptography;
using UnityEngine;
using Xunit;

public class ShadowLibraryTests : PlayerTest
{
	static ShadowLibrary Library { get { return ShadowLibrary.LibraryManager; } }

	/// <summary>
	/// Counts the waitTimeEnd notifications that NotificationCenter delivers by method name.
	/// </summary>
	class Listener : MonoBehaviour
	{
		public int ends;
		void waitTimeEnd() { ends++; }
	}

	[Fact]
	public void PlacesARectFromTheReferenceResolutionMeasuredFromTheScreenCentre()
	{
		Screen.SetResolution(1600, 960, true);
		// The screen is twice the 800x480 reference on both axes, so 80x48 doubles to 160x96, and
		// (400, 240), the reference centre, maps to (0, 0).
		Assert.Equal(new Rect(0, 0, 160, 96), Library.colocarGUIBotonRelativo(400, 240, 80, 48, new Vector2(800, 480)));
	}

	[Fact]
	public void TogglesRenderersAndCollidersOfAnObjectAndItsChildren()
	{
		GameObject root = new GameObject("root");
		Renderer rootRenderer = root.AddComponent<MeshRenderer>();
		GameObject child = new GameObject("child");
		child.transform.parent = root.transform;
		Renderer childRenderer = child.AddComponent<MeshRenderer>();
		Collider collider = child.AddComponent<BoxCollider>();
		// Switching the root also switches the renderer and collider on its child.
		Library.toggleVisibility(root, false);
		Library.toggleCollider(root, false);
		Assert.False(rootRenderer.enabled || childRenderer.enabled || collider.enabled);
		Library.toggleVisibility(root, true);
		Library.toggleCollider(root, true);
		Assert.True(rootRenderer.enabled && childRenderer.enabled && collider.enabled);
	}

	[Fact]
	public void MeasuresTheDistanceOnTwoAxesAndRejectsAWrongAxis()
	{
		GameObject reference = new GameObject("reference");
		reference.transform.position = new Vector3(1, 2, 9);
		GameObject other = new GameObject("other");
		other.transform.position = new Vector3(4, 6, 0);
		// Axis letters work in either case: dx 3 and dy 4 give 5, while dz 9 and dy 4 give the
		// square root of 97.
		Assert.Equal(5, Library.get2DDistanceBetween(reference, other, 'x', 'Y'));
		Assert.Equal(System.Math.Sqrt(97), Library.get2DDistanceBetween(reference, other, 'Z', 'y'), 4);
		// An unknown letter in either position gives -1.
		Assert.Equal(-1, Library.get2DDistanceBetween(reference, other, 'w', 'y'));
		Assert.Equal(-1, Library.get2DDistanceBetween(reference, other, 'x', 'w'));
	}

	[Fact]
	public void MultiIfMatchesAnyResultAndThrowsOnAnotherType()
	{
		Assert.True(Library.multiIf(3, 1, 2, 3));
		Assert.False(Library.multiIf("a", "b", "c"));
		// The long 3L throws even though the second argument already matches.
		Assert.Throws<System.Exception>(() => Library.multiIf(3, 3, 3L));
	}

	[Fact]
	public void EncodesAndDecodesBase64AndAes()
	{
		Assert.Equal("aG9sYSDDsQ==", Library.codeStringToBASE64string("hola ñ"));
		Assert.Equal("hola ñ", Library.decodeStringFromBASE64("aG9sYSDDsQ=="));
		Assert.Equal("hola ñ", Library.decodeStringFromBASE64(Library.codeStringToBASE64bytes("hola ñ")));
		string secret = Library.codificar("Talrevex", "clave");
		Assert.NotEqual("Talrevex", secret);
		Assert.Equal("Talrevex", Library.descodificar(secret, "clave"));
		// Decrypting with another key throws instead of returning text.
		Assert.ThrowsAny<CryptographicException>(() => Library.descodificar(secret, "otra clave"));
	}

	[Fact]
	public void WaitPostsWaitTimeEndAfterThatTimeOnlyWhenAsked()
	{
		Listener listener = new GameObject("listener").AddComponent<Listener>();
		NotificationCenter.DefaultCenter.AddObserver(listener, "waitTimeEnd");
		// With false, no notification is posted even after 1.5 s.
		Library.wait(1, false);
		Host.Wait(1.5f);
		Assert.Equal(0, listener.ends);
		Library.wait(1, true);
		Host.Wait(0.9f);
		Assert.Equal(0, listener.ends);
		Host.Wait(0.2f);
		Assert.Equal(1, listener.ends);
		// A new wait does not cancel a pending one: the first fires at 1.0 s and the second at 1.5
		// s, so the counts reach 2 and then 3.
		Library.wait(1, true);
		Host.Wait(0.5f);
		Library.wait(1, true);
		Host.Wait(0.6f);
		Assert.Equal(2, listener.ends);
		Host.Wait(0.5f);
		Assert.Equal(3, listener.ends);
	}

	[Fact]
	public void AnimationSpeedMakesTheDefaultClipEndSooner()
	{
		Animation animation = new GameObject("model").AddComponent<Animation>();
		animation.AddClip(new AnimationClip { name = "idle", length = 1 }, "idle");
		animation.clip = animation.GetClip("idle");
		// At speed 2 the 1-second default clip ends after 0.5 s, between the two checks.
		Library.setAnimationSpeed(animation, 2);
		animation.Play("idle");
		Host.Wait(0.4f);
		Assert.True(animation.IsPlaying("idle"));
		Host.Wait(0.2f);
		Assert.False(animation.IsPlaying("idle"));
	}
}
