<html><head><title>chainduel/reward</title></head><body><h1>chainduel/reward</h1><p><a href="/chainduel/reward.php?close=true">Close</a></p></body></html>
