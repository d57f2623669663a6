/*
 * Checks how TeamTalkClient reads and writes the engine node it wraps. Each test runs its body
 * through ClientThread.Run, takes the single client from Instance and reaches the same node
 * through ClientNode.Last. It sets node fields directly to put the node in a given state, then
 * checks what the client reports or changes. Sound settings pass through only while sound is
 * initialised, session controls only while connected, and forwarding to all in either state;
 * outside those states the getters report 0 or false.
 */
using teamtalk.client;
using teamtalkclient;
using Xunit;

public unsafe class ClientTests
{
	[Fact]
	public void InstanceGivesOneClientAndShutdownEndsConnectionAndSound()
	{
		ClientThread.Run(() =>
		{
			TeamTalkClient client = TeamTalkClient.Instance();
			Assert.Same(client, TeamTalkClient.Instance());
			// Both flags are set first, so the false reads after Shutdown show that Shutdown
			// cleared them and that they did not simply start false.
			ClientNode.Last->m_bSoundInitialized = true;
			ClientNode.Last->m_bConnected = true;
			Assert.True(client.IsConnected());
			Assert.True(client.IsSoundInitialized());
			client.Shutdown();
			Assert.False(client.IsConnected());
			Assert.False(client.IsSoundInitialized());
		});
	}

	[Fact]
	public void ConnectionStateFollowsTheNodeAndDisconnectEndsIt()
	{
		ClientThread.Run(() =>
		{
			TeamTalkClient client = TeamTalkClient.Instance();
			ClientNode* node = ClientNode.Last;
			// Connecting and connected are separate flags: a connecting node reports IsConnecting
			// true but IsConnected false, and Disconnect clears whichever of the two is set.
			node->m_bConnecting = true;
			Assert.True(client.IsConnecting());
			Assert.False(client.IsConnected());
			client.Disconnect();
			Assert.False(client.IsConnecting());
			node->m_bConnected = true;
			node->m_nUserID = 12;
			Assert.True(client.IsConnected());
			Assert.Equal(12, client.GetUserID());
			client.Disconnect();
			Assert.False(client.IsConnected());
		});
	}

	[Fact]
	public void SoundSettingsReachTheNodeOnlyWhileSoundIsInitialised()
	{
		ClientThread.Run(() =>
		{
			TeamTalkClient client = TeamTalkClient.Instance();
			ClientNode* node = ClientNode.Last;
			node->m_bSoundInitialized = true;
			// No setter exists for the current voice level, so it is written on the node and only
			// read back through GetCurrentVoiceLevel.
			node->m_nCurrentVoiceLevel = 9;
			client.SetMasterVolume(200);
			client.EnableDenoiser(true);
			client.EnableVoiceGain(true);
			client.SetVoiceGainLevel(1500);
			client.EnableVoiceActivation(true);
			client.SetVoiceActivationLevel(5);
			client.StartTransmitting();
			Assert.Equal(200, client.GetMasterVolume());
			Assert.True(client.IsDenoising());
			Assert.True(client.IsVoiceGaining());
			Assert.Equal(1500, client.GetVoiceGainLevel());
			Assert.Equal(9, client.GetCurrentVoiceLevel());
			Assert.True(client.IsVoiceActivated());
			Assert.Equal(5, node->m_nVoiceActivationLevel);
			Assert.True(node->m_bTransmitting);
			client.StopTransmitting();
			Assert.False(node->m_bTransmitting);
			// Transmitting is switched back on so that the StopTransmitting call below, which
			// sound being off makes it ignore, shows up as m_bTransmitting staying true.
			client.StartTransmitting();

			// With sound off, every setter below leaves the node unchanged, which the direct field
			// checks prove. The getters still report 0 or false even though the node holds 200,
			// 1500 and 9.
			node->m_bSoundInitialized = false;
			client.SetMasterVolume(10);
			client.EnableDenoiser(false);
			client.EnableVoiceGain(false);
			client.SetVoiceGainLevel(300);
			client.EnableVoiceActivation(false);
			client.SetVoiceActivationLevel(1);
			client.StopTransmitting();
			Assert.Equal(200, node->m_nMasterVolume);
			Assert.True(node->m_bDenoising && node->m_bVoiceGaining && node->m_bVoiceActivated && node->m_bTransmitting);
			Assert.Equal(1500, node->m_nVoiceGainLevel);
			Assert.Equal(5, node->m_nVoiceActivationLevel);
			Assert.Equal(0, client.GetMasterVolume());
			Assert.False(client.IsDenoising());
			Assert.False(client.IsVoiceGaining());
			Assert.Equal(0, client.GetVoiceGainLevel());
			Assert.Equal(0, client.GetCurrentVoiceLevel());
			Assert.False(client.IsVoiceActivated());
		});
	}

	[Fact]
	public void SessionControlsReachTheNodeOnlyWhileConnected()
	{
		ClientThread.Run(() =>
		{
			TeamTalkClient client = TeamTalkClient.Instance();
			ClientNode* node = ClientNode.Last;
			node->m_bConnected = true;
			node->m_nBytesSent = 100;
			node->m_nBytesReceived = 200;
			client.SetMuteAll(true);
			Assert.True(client.IsAllMute());
			Assert.Equal(100, client.GetBytesSent());
			Assert.Equal(200, client.GetBytesReceived());

			// Once disconnected, SetMuteAll(false) leaves m_bMuteAll true, yet IsAllMute and the
			// byte counters read false and 0.
			node->m_bConnected = false;
			client.SetMuteAll(false);
			Assert.True(node->m_bMuteAll);
			Assert.False(client.IsAllMute());
			Assert.Equal(0, client.GetBytesSent());
			Assert.Equal(0, client.GetBytesReceived());
		});
	}

	[Fact]
	public void ForwardToAllReachesTheNodeConnectedOrNot()
	{
		ClientThread.Run(() =>
		{
			TeamTalkClient client = TeamTalkClient.Instance();
			ClientNode.Last->m_bConnected = false;
			client.EnableForwardToAll(true);
			Assert.True(client.IsForwardingToAll());
			ClientNode.Last->m_bConnected = true;
			client.EnableForwardToAll(false);
			Assert.False(client.IsForwardingToAll());
		});
	}
}
