<html><head><title>war/reward</title></head><body><h1>war/reward</h1><p><a href="/war/reward.php?close=true">Close</a></p></body></html>
