<html><head><title>strife/reward</title></head><body><h1>strife/reward</h1><p><a href="/strife/reward.php?close=true">Close</a></p></body></html>
