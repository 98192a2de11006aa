<html><head><title>world/activation_OAuth_twitter</title></head><body><h1>world/activation_OAuth_twitter</h1><p><a href="/world/activation_OAuth_twitter.php?close=true">Close</a></p></body></html>
