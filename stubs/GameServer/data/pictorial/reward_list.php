<html><head><title>pictorial/reward_list</title></head><body><h1>pictorial/reward_list</h1><p><a href="/pictorial/reward_list.php?close=true">Close</a></p></body></html>
